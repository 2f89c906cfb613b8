using BelviTia;
using System;
using System.IO;

/// <summary>
/// Product setup record: an 18-byte title, the product form and the product usage (1 byte each).
/// </summary>
internal class ProductEnums : V2Record
{
    /// <summary>Stored product form; the values of CNHV2ProductForm.</summary>
    public enum V2_ProductForm : byte
    {
        /// <summary>
        /// The numbers are the stored bytes, equal to CNHV2ProductForm. The gap from 10 to 15 and
        /// 255 for undefined have to stay as they are.
        /// </summary>
        PF_Other = 0,
        PF_DryGranular = 1,
        PF_Liquid = 2,
        PF_Plant = 3,
        PF_Seed = 4,
        PF_BulkSeed = 5,
        PF_Depth = 6,
        PF_Downforce = 7,
        PF_SeedbedQuality = 8,
        PF_ElectricalEnergy = 9,
        PF_DryMatter = 16,
        PF_Slurry = 17,
        PF_Undefined = 255
    }

    /// <summary>Stored product usage; the values of CNHV2ProductUsage.</summary>
    public enum V2_ProductUsage : byte
    {
        /// <summary>
        /// Undefined is 8 for usage, not 255 as for form.
        /// </summary>
        PU_Generic = 0,
        PU_Carrier = 1,
        PU_Fertilizer = 2,
        PU_Herbicide = 3,
        PU_Fungicide = 4,
        PU_Insecticide = 5,
        PU_Pesticide = 6,
        PU_SeedPlant = 7,
        PU_Undefined = 8
    }

    protected string title = string.Empty;
    protected V2_ProductForm form = V2_ProductForm.PF_Undefined;
    protected V2_ProductUsage usage = V2_ProductUsage.PU_Undefined;

    public ProductEnums(string id, string name)
    {
        InitFromString(id, name, V2RecTypes.ProductSetup);
        idType = V2IDTypes.IDAsstring;
        // The title starts as the record name and can exceed 18 characters until UpdateForSave
        // cuts it.
        title = name ?? string.Empty;
    }

    public ProductEnums(RecordHeader ted, BinaryReader br)
    {
        header = ted;
        idType = V2IDTypes.IDAsstring;
        if (!SupportsRecVersion(ted.RecVersion))
        {
            br.BaseStream.Seek(ted.RecLength, SeekOrigin.Current);
            return;
        }
        // The title is a fixed 18-byte field padded with zeros, so trailing NULs are trimmed.
        title = TextEncodings.Default.GetString(br.ReadBytes(18)).TrimEnd('\0');
        form = (V2_ProductForm)br.ReadByte();
        usage = (V2_ProductUsage)br.ReadByte();
    }

    private ProductEnums()
    {
    }

    public override V2Record Duplicate()
    {
        ProductEnums r = new ProductEnums();
        V2Record t = this;
        r.Copy(ref t);
        return r;
    }

    public override void Copy(ref V2Record rRecIn)
    {
        base.Copy(ref rRecIn);
        ProductEnums other = (ProductEnums)rRecIn;
        title = other.title;
        form = other.form;
        usage = other.usage;
    }

    public string GetTitle() => title;

    public void SetTitle(string value)
    {
        title = value ?? string.Empty;
        Stamp();
    }

    public V2_ProductForm GetForm() => form;

    public void SetForm(V2_ProductForm value)
    {
        form = value;
        Stamp();
    }

    public V2_ProductUsage GetUsage() => usage;

    public void SetUsage(V2_ProductUsage value)
    {
        usage = value;
        Stamp();
    }

    /// <summary>
    /// Fits the title to its 18-byte field before the file is written.
    /// </summary>
    public void UpdateForSave()
    {
        // This cuts by characters; BuildByteBuffer separately caps the encoded bytes at 18.
        if (title.Length > 18)
        {
            title = title.Substring(0, 18);
        }
    }

    protected override byte GetDefaultRecVersion() => 1;

    protected override bool SupportsRecVersion(int Version) => Version == 1;

    /// <summary>
    /// 18 title bytes, then one byte each for form and usage.
    /// </summary>
    protected override int ByteBufferLength() => 20;

    protected override void BuildByteBuffer(ref byte[] buffer)
    {
        if (buffer.Length < ByteBufferLength())
            return;
        byte[] text = TextEncodings.Default.GetBytes(title);
        Array.Copy(text, 0, buffer, 0, Math.Min(18, text.Length));
        buffer[18] = (byte)form;
        buffer[19] = (byte)usage;
    }
}
