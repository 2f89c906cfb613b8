/*
 * Holds a grower setup record whose only payload is an 18-byte grower name. It is read for
 * versions 1 and 2 and written as version 2. FarmSetupRecord reads this record's name and id when
 * linked to it and forwards SetGrowerName to it.
 */
using BelviTia;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

class GrowerSetupRecord : V2Record
{
    protected string GrowerName;

    public GrowerSetupRecord(RecordHeader header, System.IO.BinaryReader br)
    {
        this.header = header;
        idType = V2IDTypes.IDAsstring;
        
        if (SupportsRecVersion(header.recVersion))
        {
            byte[] buf = new byte[18];
            buf = br.ReadBytes(18);
            // Trailing zero padding is removed. Unsupported versions skip recLength bytes and
            // leave GrowerName null.
            GrowerName = TextEncodings.Default.GetString(buf).TrimEnd('\0');
        }
        else
            br.BaseStream.Seek(header.recLength, System.IO.SeekOrigin.Current);
    }

    public GrowerSetupRecord(string recID, string rID)
    {
        InitFromString(recID, rID, V2RecTypes.GrowerSetup);
        idType = V2IDTypes.IDAsstring;
    }

    public GrowerSetupRecord() { }

    public override V2Record Duplicate()
    {
        // The string constructor leaves GrowerName unset, and Copy then fills it from this record.
        GrowerSetupRecord rt = new GrowerSetupRecord(GetIdString(), GetName());
        V2Record tr = this;

        rt.Copy(ref tr);
        return rt;
    }

    public override void Copy(ref V2Record source)
    {
        base.Copy(ref source);
        GrowerSetupRecord ll = (GrowerSetupRecord)source;

        GrowerName = ll.GrowerName;
    }

    public string GetGrowerName()
    {
        return GrowerName;
    }

    public void SetGrowerName(string growerName)
    {
        // Keeps at most 18 characters, then stamps the record through the base Stamp, which this
        // class does not hide.
        if (growerName.Length < 18)
            GrowerName = growerName.Substring(0, growerName.Length);
        else
            GrowerName = growerName.Substring(0, 18);

        Stamp();
    }

    protected override byte GetDefaultRecVersion()
    {
        return 2;
    }

    protected override bool SupportsRecVersion(int v)
    {
        if (v == 1 || v == 2)
            return true;
        return false;
    }

    protected override int ByteBufferLength()
    {
        return 18;
    }

    protected override void BuildByteBuffer(ref byte[] buffer)
    {
        if (buffer.Count() < ByteBufferLength())
            return;

        // A null name is written as empty, and short names leave the rest of the 18 bytes as the
        // buffer already held them.
        TextEncodings.Default.GetBytes(GrowerName ?? string.Empty).CopyTo(buffer, 0);
    }
}
