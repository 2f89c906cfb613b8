/*
 * Holds a farm setup record made of an 18-byte farm name, an 8-byte ASCII identifier and an
 * 18-byte grower name. The reader constructor accepts only record version 2, and BuildByteBuffer
 * writes the three fields back in the same order. SetGrower can link a GrowerSetupRecord to the
 * record. While it is linked, the grower's id and name take the place of the stored FarmSuid and
 * GrowerName in the accessors, in serialization and when the record is copied. Setters trim text
 * to 18 characters and call base.Stamp() after each change.
 */
using BelviTia;
using System;
using System.Collections.Generic;
using System.Text;

class FarmSetupRecord : V2Record
{
    protected string FarmName;
    protected string GrowerName;
    protected string FarmSuid;
    /// <summary>
    /// Linked grower. Null means FarmSuid and GrowerName are used as stored. Every constructor
    /// leaves it null, so only SetGrower sets it.
    /// </summary>
    protected GrowerSetupRecord Grower;

    public FarmSetupRecord()
    {
    }

    public FarmSetupRecord(RecordHeader header, System.IO.BinaryReader br)
    {
        this.header = header;
        idType = V2IDTypes.IDAsstring;

        // Unsupported versions are skipped by seeking past recLength bytes, so the reader stays at
        // the next record; the three text fields then remain null.
        if (SupportsRecVersion(header.recVersion))
        {
            byte[] buf = new byte[18];
            buf = br.ReadBytes(18);
            FarmName = TextEncodings.Default.GetString(buf).TrimEnd('\0');

            buf = new byte[8];
            buf = br.ReadBytes(8);
            FarmSuid = Encoding.ASCII.GetString(buf).TrimEnd('\0');

            buf = new byte[18];
            buf = br.ReadBytes(18);
            GrowerName = TextEncodings.Default.GetString(buf).TrimEnd('\0');
        }
        else
            br.BaseStream.Seek(header.recLength, System.IO.SeekOrigin.Current);

        Grower = null;
    }

    public FarmSetupRecord(string recID, string rID)
    {
        InitFromString(recID, rID, V2RecTypes.FarmSetup);
        idType = V2IDTypes.IDAsstring;

        Grower = null;

        // New records start with the same looked-up resource string for both names and a freshly
        // generated SUID.
        FarmName = StringResources.LookupString(11587);
        GrowerName = StringResources.LookupString(11587);
        FarmSuid = BelviTia.V2_SUID.GenerateSUID();
    }

    public override V2Record Duplicate()
    {
        // The string constructor sets placeholder names and a new SUID, but Copy overwrites them
        // at once, so the result carries the source's values while its own Grower stays null.
        FarmSetupRecord rt = new FarmSetupRecord(GetIdString(), GetName());
        V2Record tr = this;

        rt.Copy(ref tr);
        return rt;
    }

    public override void Copy(ref V2Record source)
    {
        base.Copy(ref source);
        FarmSetupRecord fs = (FarmSetupRecord)source;

        FarmName = fs.FarmName;
        // The copy does not keep the grower link. It snapshots the linked grower's id and name
        // into the flat fields, so later changes to that grower do not reach the copy.
        if (fs.Grower == null)
        {
            FarmSuid = fs.FarmSuid;
            GrowerName = fs.GrowerName;
        }
        else
        {
            FarmSuid = fs.Grower.GetIdString();
            GrowerName = fs.Grower.GetGrowerName();
        }
    }

    public string GetFarmName()
    {
        // Returns at most the first 18 characters; Substring(0, Length) returns a shorter string
        // whole.
        if (FarmName.Length < 18)
            return FarmName.Substring(0, FarmName.Length);
        else
            return FarmName.Substring(0, 18);
    }

    /// <summary>
    /// Hides the base Stamp and returns the grower name. The name comes from the linked grower when
    /// there is one, otherwise from the stored name cut to 18 characters.
    /// </summary>
    public new string Stamp()
    {
        if (Grower == null)
        {
            if (GrowerName.Length < 18)
                return GrowerName.Substring(0, GrowerName.Length);
            else
                return GrowerName.Substring(0, 18);
        }
        else
            return Grower.GetGrowerName();
    }

    /// <summary>
    /// Hides the base MarkDeleted and returns the farm identifier, taken from the linked grower's
    /// id when one is set.
    /// </summary>
    public new string MarkDeleted()
    {
        if (Grower == null)
            return FarmSuid;
        else
            return Grower.GetIdString();
    }

    public void SetFarmName(string name)
    {
        if (name.Length < 18)
            FarmName = name.Substring(0, name.Length);
        else
            FarmName = name.Substring(0, 18);

        base.Stamp();
    }

    public void SetGrowerName(string name)
    {
        // When a grower is linked, the name goes to the grower record and the stored GrowerName is
        // left as it was; in both cases this record is stamped.
        if (Grower == null)
        {
            if (name.Length < 18)
                GrowerName = name.Substring(0, name.Length);
            else
                GrowerName = name.Substring(0, 18);
        }
        else
            Grower.SetGrowerName(name);

        base.Stamp();
    }

    public void SetFarmSuid(string id)
    {
        // Ignored while a grower is linked, because the grower's id replaces FarmSuid everywhere;
        // no stamp happens in that case.
        if (Grower == null)
        {
            FarmSuid = id;
            base.Stamp();
        }
    }

    public void SetGrower(ref GrowerSetupRecord grower)
    {
        // Besides setting the link, copies the grower's name and id into the flat fields and sets
        // this record's name to the grower's id.
        Grower = grower;
        GrowerName = grower.GetGrowerName();
        FarmSuid = grower.GetIdString();
        SetName(grower.GetIdString());
        base.Stamp();
    }

    protected override byte GetDefaultRecVersion()
    {
        return 2;
    }

    protected override bool SupportsRecVersion(int v)
    {
        if (v == 2)
            return true;
        return false;
    }

    protected override int ByteBufferLength()
    {
        return 44; //18 + 8 + 18
    }

    protected override void BuildByteBuffer(ref byte[] buffer)
    {
        if (buffer.Length < ByteBufferLength())
            return;

        int tBufIndex = 0;
        // Each text field is encoded into a zeroed array of its fixed width before copying, which
        // pads short values with zero bytes; an encoding longer than that array makes CopyTo
        // throw.
        byte[] bMove = new byte[18];

        //convert string to (padded) bytes
        TextEncodings.Default.GetBytes(FarmName).CopyTo(bMove, 0);
        //copy bytes to buffer
        bMove.CopyTo(buffer, tBufIndex);
        tBufIndex += bMove.Length;

        //write FID to buffer
        bMove = new byte[18];
        byte[] idMove = new byte[8];
        // Both branches write the 8-byte id at offset 18 and then the 18-byte name at offset 26;
        // only the source of the values differs.
        if (Grower == null)
        {
            //convert string to (padded) bytes
            Encoding.ASCII.GetBytes(FarmSuid).CopyTo(idMove, 0);
            //copy bytes to buffer
            idMove.CopyTo(buffer, tBufIndex);
            tBufIndex += idMove.Length;

            //convert string to (padded) bytes
            TextEncodings.Default.GetBytes(GrowerName).CopyTo(bMove, 0);
            //copy bytes to buffer
            bMove.CopyTo(buffer, tBufIndex);
            tBufIndex += bMove.Length;
        }
        else
        {
            Encoding.ASCII.GetBytes(Grower.GetIdString()).CopyTo(idMove, 0);
            idMove.CopyTo(buffer, tBufIndex);
            tBufIndex += idMove.Length;

            TextEncodings.Default.GetBytes(Grower.GetGrowerName()).CopyTo(bMove, 0);
            bMove.CopyTo(buffer, tBufIndex);
            tBufIndex += bMove.Length;
        }
    }
}
