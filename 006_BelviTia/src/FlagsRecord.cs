/*
 * Holds a 17-byte flags record of version 2. It has one flag byte, three unsigned 16-bit values
 * and ten reserved bytes that are kept unchanged. The reader constructor and BuildByteBuffer use
 * the same order. Duplicate builds a header-less instance that Copy then fills.
 */
using BelviTia;
using System;
using System.Collections.Generic;
using System.Text;

class FlagsRecord : V2Record
{
    protected byte Flags;
    protected ushort ValueA;
    protected ushort ValueB;
    protected ushort TenthsValue;
    /// <summary>
    /// Copy writes into this array in place, so it must be at least as long as the source's array.
    /// </summary>
    protected byte[] Reserved = new byte[10]; //10 bytes

    public FlagsRecord(RecordHeader header, System.IO.BinaryReader br)
    {
        this.header = header;
        idType = V2IDTypes.IDAsUint32;

        if (SupportsRecVersion(header.recVersion))
        {
            Flags = br.ReadByte();
            ValueA = br.ReadUInt16();
            ValueB = br.ReadUInt16();
            TenthsValue = br.ReadUInt16();
            Reserved = br.ReadBytes(10);
        }
        else
            br.BaseStream.Seek(header.recLength, System.IO.SeekOrigin.Current);
    }

    protected FlagsRecord()
    {
        //used for copying!
        header = null;
        // Copies have a null header, but idType matches the reader constructor.
        idType = V2IDTypes.IDAsUint32;
    }

    public override V2Record Duplicate()
    {
        FlagsRecord rk = new FlagsRecord();
        V2Record tr = this;

        rk.Copy(ref tr);
        return rk;
    }

    public override void Copy(ref V2Record source)
    {
        base.Copy(ref source);
        FlagsRecord gd = (FlagsRecord)source;

        Flags = gd.Flags;
        ValueA = gd.ValueA;
        ValueB = gd.ValueB;
        TenthsValue = gd.TenthsValue;
        gd.Reserved.CopyTo(Reserved, 0);
    }

    public bool IsActive()
    {
        // Tests bit 0 of Flags; for example, 0x03 gives true and 0x02 gives false.
        return ((Flags & 1) > 0);
    }

    public new ushort Stamp()
    {
        return ValueA;
    }

    public new double MarkDeleted()
    {
        // TenthsValue is stored in tenths: 57 gives 5.7.
        return Math.Round(TenthsValue * 0.1, 1);
    }

    protected override byte GetDefaultRecVersion()
    {
        return 2;
    }

    protected override bool SupportsRecVersion(int v)
    {
        if (v == 2)
            return true;
        return false; ;
    }

    protected override int ByteBufferLength()
    {
        return 17;//1+2+2+2+10
    }

    protected override void BuildByteBuffer(ref byte[] buffer)
    {
        if (buffer.Length < ByteBufferLength())
            return;

        // Fixed offsets: the flag byte at 0, the three values at 1, 3 and 5, and the reserved
        // bytes from 7 to 16.
        buffer[0] = Flags;
        System.BitConverter.GetBytes(ValueA).CopyTo(buffer, 1);
        System.BitConverter.GetBytes(ValueB).CopyTo(buffer, 3);
        System.BitConverter.GetBytes(TenthsValue).CopyTo(buffer, 5);
        Reserved.CopyTo(buffer, 7);
    }
}
