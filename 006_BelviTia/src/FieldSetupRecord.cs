/*
 * Holds a field setup record of version 3: an 18-byte field name followed by a four-byte area
 * stored in tenths. SetFieldName trims its input and SetArea scales it, and both call
 * base.Stamp(). BuildByteBuffer writes the name and area back in the order the reader constructor
 * reads them.
 */
using BelviTia;
using System;
using System.Collections.Generic;
using System.Text;

class FieldSetupRecord : V2Record
{
    protected string FieldName;
    protected uint Area;

    public FieldSetupRecord(RecordHeader header, System.IO.BinaryReader br)
    {
        this.header = header;
        idType = V2IDTypes.IDAsstring;
        
        if (SupportsRecVersion(header.recVersion))
        {
            byte[] buf = new byte[18];
            buf = br.ReadBytes(18);
            FieldName = TextEncodings.Default.GetString(buf).TrimEnd('\0');
            Area = br.ReadUInt32();
        }
        else
            br.BaseStream.Seek(header.recLength, System.IO.SeekOrigin.Current);
    }

    public FieldSetupRecord(string recID, string rID)
    {
        InitFromString(recID, rID, V2RecTypes.FieldSetup);
        idType = V2IDTypes.IDAsstring;
        // New records start with zero area and a name looked up from the string resources.
        Area = 0;
        FieldName = StringResources.LookupString(11611);
    }

    public FieldSetupRecord()
    {
        //use for copying only
    }

    public override V2Record Duplicate()
    {
        // Copy overwrites the placeholder name and area set by the string constructor.
        FieldSetupRecord rt = new FieldSetupRecord(GetIdString(), GetName());
        V2Record tr = this;

        rt.Copy(ref tr);
        return rt;
    }

    public override void Copy(ref V2Record source)
    {
        base.Copy(ref source);
        FieldSetupRecord fs = (FieldSetupRecord)source;

        FieldName = fs.FieldName;
        Area = fs.Area;
    }

    public string GetFieldName()
    {
        return FieldName;
    }

    /// <summary>
    /// Hides the base Stamp and returns the area with one decimal: raw 123 gives 12.3.
    /// </summary>
    public new double Stamp()
    {
        return Math.Round(Area * 0.1, 1);
    }

    public void SetFieldName(string newName)
    {
        // Keeps at most 18 characters.
        FieldName = (newName.Length < 18 ? newName : newName.Substring(0, 18));
        base.Stamp();
    }

    public void SetArea(double newArea)
    {
        // Negative input is clamped to zero because Area is unsigned.
        if (newArea < 0)
            newArea = 0;

        // The cast drops anything past one decimal: 12.34 becomes 123.4 and then 123, which reads
        // back as 12.3.
        Area = (uint)(newArea * 10);
        base.Stamp();
    }

    protected override byte GetDefaultRecVersion()
    {
        return 3;
    }

    protected override bool SupportsRecVersion(int v)
    {
        if (v == 3)
            return true;
        return false;

    }

    protected override int ByteBufferLength()
    {
        return 22; //4 + 18
    }

    protected override void BuildByteBuffer(ref byte[] buffer)
    {
        if (buffer.Length < ByteBufferLength())
            return;
        byte[] bMove;
        byte[] fBits = new byte[18];

        //convert string to (padded) bytes

        if (FieldName.Length < 18)
        {
            // Serializing also trims FieldName in place to 18 characters; the characters are
            // encoded into a zeroed 18-byte array.
            FieldName = FieldName.Substring(0, FieldName.Length);
            TextEncodings.Default.GetBytes(FieldName, 0, FieldName.Length, fBits, 0);
        }
        else
        {
            FieldName = FieldName.Substring(0, 18);
            TextEncodings.Default.GetBytes(FieldName, 0, 18, fBits, 0);
        }

        //append area to name bytes
        bMove = System.BitConverter.GetBytes(Area);

        //concatenate two byte arrays
        fBits.CopyTo(buffer, 0);
        // The area follows the name at offset 18, which gives the 22-byte layout.
        bMove.CopyTo(buffer, fBits.Length);
    }
}
