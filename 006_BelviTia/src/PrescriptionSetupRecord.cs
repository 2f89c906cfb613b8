using BelviTia;
using System;
using System.IO;

/// <summary>
/// Prescription header record: type (1 byte), origin latitude and longitude (doubles, degrees; 200
/// means not set yet) and the number of polygons or raster cells (4 bytes), 21 bytes; then the
/// product SUID (8 ASCII bytes), the product form (1 byte) and the default application rate (double),
/// 38 bytes in all (a 21-byte record has no product).
/// </summary>
internal class PrescriptionSetupRecord : V2Record
{
    /// <summary>Stored prescription type; the values of CNHV2PrescriptionType.</summary>
    public enum V2_PrescriptionTypes : byte
    {
        PT_Grid = 0,
        PT_Raster = 1,
        PT_Undefined = 255
    }

    protected V2_PrescriptionTypes type = V2_PrescriptionTypes.PT_Undefined;
    /// <summary>
    /// 200 is outside every latitude and longitude and marks the origin as not set.
    /// </summary>
    protected double originLatitude = 200;
    protected double originLongitude = 200;
    protected uint itemCount;
    protected string productSUID = string.Empty;
    protected byte productForm = (byte)CNHV2ProductForm.CNHV2ProductFormUndefined;
    protected double defaultRate;

    public PrescriptionSetupRecord(RecordHeader ted, BinaryReader br)
    {
        header = ted;
        // Keyed by a string id, unlike the uint-keyed polygon and raster records.
        idType = V2IDTypes.IDAsstring;
        if (!SupportsRecVersion(ted.RecVersion))
        {
            br.BaseStream.Seek(ted.RecLength, SeekOrigin.Current);
            return;
        }
        type = (V2_PrescriptionTypes)br.ReadByte();
        originLatitude = br.ReadDouble();
        originLongitude = br.ReadDouble();
        itemCount = br.ReadUInt32();
        // Only a record of at least 38 bytes holds the product fields; a shorter one keeps their
        // defaults. Either branch skips the bytes past the known layout so the stream ends at the
        // record's end.
        if (ted.RecLength >= 38)
        {
            productSUID = System.Text.Encoding.ASCII.GetString(br.ReadBytes(8)).TrimEnd('\0');
            productForm = br.ReadByte();
            defaultRate = br.ReadDouble();
            br.BaseStream.Seek(ted.RecLength - 38, SeekOrigin.Current);
        }
        else
        {
            br.BaseStream.Seek(ted.RecLength - 21, SeekOrigin.Current);
        }
    }

    public PrescriptionSetupRecord(string id, string name, V2_PrescriptionTypes type)
    {
        InitFromString(id, name, V2RecTypes.PrescriptionSetup);
        idType = V2IDTypes.IDAsstring;
        this.type = type;
    }

    protected PrescriptionSetupRecord()
    {
    }

    public override V2Record Duplicate()
    {
        PrescriptionSetupRecord r = new PrescriptionSetupRecord();
        V2Record t = this;
        r.Copy(ref t);
        return r;
    }

    public override void Copy(ref V2Record rRecIn)
    {
        base.Copy(ref rRecIn);
        PrescriptionSetupRecord other = (PrescriptionSetupRecord)rRecIn;
        type = other.type;
        originLatitude = other.originLatitude;
        originLongitude = other.originLongitude;
        itemCount = other.itemCount;
        productSUID = other.productSUID;
        productForm = other.productForm;
        defaultRate = other.defaultRate;
    }

    public V2_PrescriptionTypes GetPrescriptionType() => type;

    public double GetOriginLatitude() => originLatitude;

    public void SetOriginLatitude(double value)
    {
        originLatitude = value;
        Stamp();
    }

    public double GetOriginLongitude() => originLongitude;

    public void SetOriginLongitude(double value)
    {
        originLongitude = value;
        Stamp();
    }

    public uint GetItemCount() => itemCount;

    public void SetItemCount(int value)
    {
        // A negative count wraps, e.g. -1 is stored as 4294967295.
        itemCount = (uint)value;
        Stamp();
    }

    public string GetProductSUID() => productSUID;

    public void SetProductSUID(string value)
    {
        productSUID = value ?? string.Empty;
        Stamp();
    }

    public CNHV2ProductForm GetProductForm() => (CNHV2ProductForm)productForm;

    public void SetProductForm(CNHV2ProductForm value)
    {
        productForm = (byte)value;
        Stamp();
    }

    public double GetDefaultRate() => defaultRate;

    public void SetDefaultRate(double value)
    {
        defaultRate = value;
        Stamp();
    }

    protected override byte GetDefaultRecVersion() => 1;

    protected override bool SupportsRecVersion(int Version) => Version == 1;

    /// <summary>
    /// Always the full 38-byte layout, so a 21-byte record read in is written back with product
    /// fields.
    /// </summary>
    protected override int ByteBufferLength() => 38;

    protected override void BuildByteBuffer(ref byte[] buffer)
    {
        if (buffer.Length < ByteBufferLength())
            return;
        buffer[0] = (byte)type;
        // Offsets follow the layout: type 0, latitude 1, longitude 9, count 17, SUID 21, form 29,
        // rate 30 to 38.
        BitConverter.GetBytes(originLatitude).CopyTo(buffer, 1);
        BitConverter.GetBytes(originLongitude).CopyTo(buffer, 9);
        BitConverter.GetBytes(itemCount).CopyTo(buffer, 17);
        // The ASCII SUID is cut to 8 bytes, and a shorter one leaves the rest of its field
        // unwritten.
        byte[] suid = System.Text.Encoding.ASCII.GetBytes(productSUID);
        Array.Copy(suid, 0, buffer, 21, Math.Min(8, suid.Length));
        buffer[29] = productForm;
        BitConverter.GetBytes(defaultRate).CopyTo(buffer, 30);
    }
}
