/*
 * Holds one cane harvest log record read from a record stream: a flag byte, two 16-bit values and
 * 12 reserved bytes, 17 bytes in all, accepted only at record version 2. The class has no public
 * constructor for new records; instances come from the stream constructor or from Duplicate, which
 * copies into an empty protected instance. Several accessors hide base V2Record methods of the
 * same name and return record data instead.
 */
using BelviTia;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

/// <summary>
/// Simple harvest data.
/// </summary>
internal class CaneHarvestLogRecord : V2Record
{
    #region fields
    protected byte flags;
    protected ushort countValue;

    protected ushort scaledValue;
    /// <summary>
    /// Kept at 12 bytes so Copy can copy into it and BuildByteBuffer writes exactly 12 bytes.
    /// </summary>
    protected byte[] reserved = new byte[12];
    #endregion

    #region Class methods
    /// <summary>
    /// For an unsupported version the body is skipped by RecLength and the fields keep their
    /// defaults.
    /// </summary>
    public CaneHarvestLogRecord(RecordHeader ted, BinaryReader br)
    {
        this.header = ted;
        this.idType = V2IDTypes.IDAsUint32;
        if (SupportsRecVersion(ted.RecVersion))
        {
            this.flags = br.ReadByte();
            this.countValue = br.ReadUInt16();
            this.scaledValue = br.ReadUInt16();
            this.reserved = br.ReadBytes(12);
        }
        else
        {
            br.BaseStream.Seek(ted.RecLength, SeekOrigin.Current);
        }

    }

    /// <summary>
    /// The header stays null here; V2Record.Copy creates one before copying the source header.
    /// </summary>
    protected CaneHarvestLogRecord()
    {
        this.header = null;
        this.idType = V2IDTypes.IDAsUint32;
    }

    public override V2Record Duplicate()
    {
        CaneHarvestLogRecord r = new CaneHarvestLogRecord();
        V2Record t = this;
        r.Copy(ref t);
        return r;
    }

    public override void Copy(ref V2Record rRecIn)
    {
        base.Copy(ref rRecIn);
        CaneHarvestLogRecord dup = (CaneHarvestLogRecord)rRecIn;

        this.flags = dup.flags;
        this.countValue = dup.countValue;

        this.scaledValue = dup.scaledValue;
        // Copies into this record's own array so the two records don't share it.
        dup.reserved.CopyTo(this.reserved, 0);
    }
    #endregion
    #region Functions
    public bool IsFlagSet()
    {
        return ((this.flags & 0x01) > 0);
    }

    /// <summary>
    /// Hides the base Stamp: returns countValue and leaves the header untouched.
    /// </summary>
    public new ushort Stamp()
    {
        return this.countValue;
    }

    /// <summary>
    /// Hides the base MarkDeleted. 0xFFFF yields 0; any other value is scaled by 0.0001 and rounded
    /// to 4 places, e.g. 12345 gives 1.2345.
    /// </summary>
    public new double MarkDeleted()
    {
        if (scaledValue == 0xFFFF)
        {
            return 0;
        }
        else
        {
            return Math.Round(scaledValue * 0.0001, 4);
        }
    }

    #endregion
    #region Base Record Overrides
    protected override byte GetDefaultRecVersion()
    {
        return 2;
    }

    protected override bool SupportsRecVersion(int Version)
    {
        if (Version == 2)
        {
            return true;
        }

        return false;
    }

    protected override int ByteBufferLength()
    {
        // 1 + 2 + 2 + 12 = 17
        return (17);
    }

    /// <summary>
    /// Fixed offsets: flags at 0, countValue at 1, scaledValue at 3, reserved at 5 through 16.
    /// </summary>
    protected override void BuildByteBuffer(ref byte[] byteBuffer)
    {
        if (byteBuffer.Length < this.ByteBufferLength()) { return; }

        byteBuffer[0] = flags;

        BitConverter.GetBytes(this.countValue).CopyTo(byteBuffer, 1);
        BitConverter.GetBytes(this.scaledValue).CopyTo(byteBuffer, 3);
        this.reserved.CopyTo(byteBuffer, 5);

    }
    #endregion
}
