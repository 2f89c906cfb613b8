/*
 * Reads a table of product records from a binary record body, exposes each field through getters
 * that turn raw integers into scaled doubles, and writes the same layout back out. The constructor
 * decodes a one-byte format flag, a one-byte product count and then a fixed block per product. In
 * version 1 each block ends with two legacy uint32 values; in version 2 it ends with a flag byte
 * that switches on two optional groups of ushorts. ByteBufferLength must agree byte for byte with
 * what BuildByteBuffer writes, and both follow the same version and flag tests as the constructor.
 */
using BelviTia;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

internal class ProductTable : V2Record
{
    /// <summary>
    /// Kept exactly as read and written back as the first byte of the buffer.
    /// </summary>
    private byte formatFlag;
    /// <summary>
    /// Number of products as read. It bounds the index-checked getters, and as a byte it limits the
    /// table to 255 entries.
    /// </summary>
    private byte productCount;
    /// <summary>
    /// Stays null when the record version is unsupported. productCount is then 0, so the
    /// index-checked getters return their fallbacks, while the unchecked flag getters throw
    /// NullReferenceException.
    /// </summary>
    private List<ProductRecord> products;

    /// <summary>
    /// Expects the reader positioned at the start of the record body. Each product block holds 69
    /// bytes of common fields and then a version-specific tail, so a version 1 block is 77 bytes. A
    /// version 2 block is 70 bytes, plus 10 and 8 for the optional groups.
    /// </summary>
    public ProductTable(RecordHeader header, BinaryReader reader)
    {
        this.header = header;
        this.idType = V2Record.V2IDTypes.IDAsstring;
        if (SupportsRecVersion(header.RecVersion))
        {
            formatFlag = reader.ReadByte();
            productCount = reader.ReadByte();
            products = new List<ProductRecord>();
            for (int index = 0; index < productCount; index++)
            {
                ProductRecord product = new ProductRecord();
                // These fields are zeroed first because a version 1 block carries no flag byte and
                // a version 2 block may omit either optional group. In those cases the fields read
                // as 0, and the flag-gated getters return -1.
                product.Flags = 0;
                product.AdvancedSeedIndex = 0;
                product.SeedSenseRateA = 0;
                product.SeedSenseRateB = 0;
                product.SeedSenseRateC = 0;
                product.SeedSenseRateD = 0;
                product.ForceLogRateA = 0;
                product.ForceLogRateB = 0;
                product.ForceLogRateC = 0;
                product.ForceLogRateD = 0;
                // Fixed-width text fields are padded with zero bytes, and TrimEnd removes the
                // padding, so an 8-byte id of "AB" followed by six zeros reads as "AB".
                byte[] bytes = reader.ReadBytes(8);
                product.ProductId = Encoding.ASCII.GetString(bytes).TrimEnd('\0');
                bytes = reader.ReadBytes(18);
                product.Title = TextEncodings.Default.GetString(bytes).TrimEnd('\0');
                product.Form = reader.ReadByte();
                product.Usage = reader.ReadByte();
                product.RateScale = reader.ReadUInt32();
                product.PreciseRate = reader.ReadUInt32();
                bytes = reader.ReadBytes(8);
                product.RevisionCode = Encoding.ASCII.GetString(bytes).TrimEnd('\0');
                product.Reserved1 = reader.ReadByte();
                product.Reserved2 = reader.ReadByte();
                bytes = reader.ReadBytes(8);
                product.BatchCode = Encoding.ASCII.GetString(bytes).TrimEnd('\0');
                product.Reserved3 = reader.ReadUInt16();
                product.LevelCount = reader.ReadByte();
                bytes = reader.ReadBytes(8);
                product.RegionCode = Encoding.ASCII.GetString(bytes).TrimEnd('\0');
                product.UnitWeight = reader.ReadUInt32();
                // Only versions 1 and 2 reach this point, so the else branch handles version 2.
                if (header.RecVersion == 1)
                {
                    product.LegacyValue1 = reader.ReadUInt32();
                    product.LegacyValue2 = reader.ReadUInt32();
                }
                else
                {
                    product.Flags = reader.ReadByte();
                    // Each optional group is read only when its flag bit is set. With flags 6 both
                    // groups follow, the ten seed bytes first and then the eight force bytes.
                    if ((product.Flags & (byte)ProductFlags.PF_AdvancedSeedSense) != 0)
                    {
                        product.AdvancedSeedIndex = reader.ReadUInt16();
                        product.SeedSenseRateA = reader.ReadUInt16();
                        product.SeedSenseRateB = reader.ReadUInt16();
                        product.SeedSenseRateC = reader.ReadUInt16();
                        product.SeedSenseRateD = reader.ReadUInt16();
                    }
                    if ((product.Flags & (byte)ProductFlags.PF_DownForceLogging) != 0)
                    {
                        product.ForceLogRateA = reader.ReadUInt16();
                        product.ForceLogRateB = reader.ReadUInt16();
                        product.ForceLogRateC = reader.ReadUInt16();
                        product.ForceLogRateD = reader.ReadUInt16();
                    }
                }
                products.Add(product);
            }
            return;
        }
        // For an unsupported version the body is skipped by RecLength bytes so the stream stays
        // aligned for the next record, and the fields keep their defaults.
        reader.BaseStream.Seek(header.RecLength, SeekOrigin.Current);
    }

    /// <summary>
    /// Used by Duplicate, which fills the fields through Copy.
    /// </summary>
    protected ProductTable()
    {
        this.header = null;
        this.idType = V2Record.V2IDTypes.IDAsstring;
    }

    public int GetProductCount()
    {
        return productCount;
    }

    public string GetProductId(int index)
    {
        // Every indexed getter from here through GetUnitWeight checks the index against
        // productCount. On a bad index it returns a fixed fallback (an empty string, -1, or a
        // default enum member) instead of throwing.
        if (index < 0 || index >= productCount)
        {
            return "";
        }
        return products[index].ProductId;
    }

    public string GetProductTitle(int index)
    {
        if (index < 0 || index >= productCount)
        {
            return "";
        }
        return products[index].Title;
    }

    public ProductEnums.V2_ProductForm GetProductForm(int index)
    {
        if (index < 0 || index >= productCount)
        {
            return ProductEnums.V2_ProductForm.PF_Other;
        }
        // The byte is cast without validation, so a value with no matching member passes through
        // as an undefined enum value.
        return (ProductEnums.V2_ProductForm)products[index].Form;
    }

    public ProductEnums.V2_ProductUsage GetProductUsage(int index)
    {
        if (index < 0 || index >= productCount)
        {
            return ProductEnums.V2_ProductUsage.PU_Carrier;
        }
        return (ProductEnums.V2_ProductUsage)products[index].Usage;
    }

    public double GetRateScale(int index)
    {
        if (index < 0 || index >= productCount)
        {
            return -1d;
        }
        // Stored in hundredths, so a raw 12345 returns 123.45.
        return products[index].RateScale * 0.01;
    }

    public double GetPreciseRate(int index)
    {
        if (index < 0 || index >= productCount)
        {
            return -1d;
        }
        // Stored in thousandths, so a raw 2500 returns 2.5. GetUnitWeight below uses the same
        // scale.
        return products[index].PreciseRate * 0.001;
    }

    public string GetRevisionCode(int index)
    {
        if (index < 0 || index >= productCount)
        {
            return "";
        }
        return products[index].RevisionCode;
    }

    public string GetBatchCode(int index)
    {
        if (index < 0 || index >= productCount)
        {
            return "";
        }
        return products[index].BatchCode;
    }

    public int GetLevelCount(int index)
    {
        if (index < 0 || index >= productCount)
        {
            return -1;
        }
        return products[index].LevelCount;
    }

    public string GetRegionCode(int index)
    {
        if (index < 0 || index >= productCount)
        {
            return "";
        }
        return products[index].RegionCode;
    }

    public double GetUnitWeight(int index)
    {
        if (index < 0 || index >= productCount)
        {
            return -1d;
        }
        return products[index].UnitWeight * 0.001;
    }

    /// <summary>
    /// These flag tests, and the rate getters built on them, do not check the index. An index
    /// outside 0 to productCount-1 throws from the list.
    /// </summary>
    public bool IsDesktopIgnored(int index)
    {
        // Any nonzero result of the mask means the bit is set. ProductFlags holds the bit values.
        return (products[index].Flags & (byte)ProductFlags.PF_DesktopIgnore) > 0;
    }

    public bool HasAdvancedSeedSense(int index)
    {
        return (products[index].Flags & (byte)ProductFlags.PF_AdvancedSeedSense) > 0;
    }

    public bool HasDownForceLogging(int index)
    {
        return (products[index].Flags & (byte)ProductFlags.PF_DownForceLogging) > 0;
    }

    public int GetAdvancedSeedIndex(int index)
    {
        // Returns -1 when the seed flag is clear, since the constructor left the stored field at 0
        // in that case.
        if (HasAdvancedSeedSense(index))
        {
            return products[index].AdvancedSeedIndex;
        }
        return -1;
    }

    public double GetSeedSenseRateA(int index)
    {
        if (HasAdvancedSeedSense(index))
        {
            return products[index].SeedSenseRateA * 0.01;
        }
        return -1d;
    }

    public double GetSeedSenseRateB(int index)
    {
        if (HasAdvancedSeedSense(index))
        {
            return products[index].SeedSenseRateB * 0.01;
        }
        return -1d;
    }

    public double GetSeedSenseRateC(int index)
    {
        if (HasAdvancedSeedSense(index))
        {
            return products[index].SeedSenseRateC * 0.01;
        }
        return -1d;
    }

    public double GetSeedSenseRateD(int index)
    {
        if (HasAdvancedSeedSense(index))
        {
            // D uses thousandths while A to C use hundredths, so a raw 1500 gives 1.5 here but 15
            // through the other three.
            return products[index].SeedSenseRateD * 0.001;
        }
        return -1d;
    }

    public double GetForceLogRateA(int index)
    {
        if (HasDownForceLogging(index))
        {
            // A and B use tenths while C and D use hundredths, so a raw 250 gives 25 from A or B
            // and 2.5 from C or D.
            return products[index].ForceLogRateA * 0.1;
        }
        return -1d;
    }

    public double GetForceLogRateB(int index)
    {
        if (HasDownForceLogging(index))
        {
            return products[index].ForceLogRateB * 0.1;
        }
        return -1d;
    }

    public double GetForceLogRateC(int index)
    {
        if (HasDownForceLogging(index))
        {
            return products[index].ForceLogRateC * 0.01;
        }
        return -1d;
    }

    public double GetForceLogRateD(int index)
    {
        if (HasDownForceLogging(index))
        {
            return products[index].ForceLogRateD * 0.01;
        }
        return -1d;
    }

    public byte GetProductFlags(int index)
    {
        return products[index].Flags;
    }

    public ProductRecord GetProduct(int index)
    {
        return products[index];
    }

    /// <summary>
    /// Builds an empty instance through the protected constructor and lets Copy fill it from this
    /// record.
    /// </summary>
    public override V2Record Duplicate()
    {
        ProductTable copy = new ProductTable();
        V2Record source = this;
        copy.Copy(ref source);
        return copy;
    }

    public override void Copy(ref V2Record source)
    {
        base.Copy(ref source);
        ProductTable other = (ProductTable)source;
        formatFlag = other.formatFlag;
        productCount = other.productCount;
        // The list reference is assigned, not cloned, so the duplicate and the source share one
        // product list.
        products = other.products;
    }

    protected override byte GetDefaultRecVersion()
    {
        return 2;
    }

    protected override bool SupportsRecVersion(int version)
    {
        // Only versions 1 and 2 are parsed. Any other version makes the constructor skip the body.
        return version == 1 || version == 2;
    }

    /// <summary>
    /// Must match BuildByteBuffer exactly. In version 2, two products with flags 6 and 0 give 2 +
    /// 70*2 + 10 + 8 = 160 bytes; the same two products in version 1 give 2 + 77*2 = 156.
    /// </summary>
    protected override int ByteBufferLength()
    {
        if (this.header.RecVersion == 1)
        {
            return 2 + 77 * productCount;
        }
        int length = 2 + 70 * productCount;
        for (int index = 0; index < productCount; index++)
        {
            if ((products[index].Flags & (byte)ProductFlags.PF_AdvancedSeedSense) != 0)
            {
                length += 10;
            }
            if ((products[index].Flags & (byte)ProductFlags.PF_DownForceLogging) != 0)
            {
                length += 8;
            }
        }
        return length;
    }

    protected override void BuildByteBuffer(ref byte[] buffer)
    {
        // A buffer shorter than the computed length is left untouched, and the method returns
        // without error.
        if (buffer.Length < ByteBufferLength())
        {
            return;
        }
        int offset = 0;
        buffer[offset] = formatFlag;
        offset++;
        buffer[offset] = productCount;
        offset++;
        for (int index = 0; index < productCount; index++)
        {
            ProductRecord product = products[index];
            // A fresh zeroed field per string supplies the padding that the constructor trims.
            // Text whose encoded bytes exceed the field width makes CopyTo throw
            // ArgumentException.
            byte[] field = new byte[8];
            Encoding.ASCII.GetBytes(product.ProductId).CopyTo(field, 0);
            field.CopyTo(buffer, offset);
            offset += 8;
            field = new byte[18];
            TextEncodings.Default.GetBytes(product.Title).CopyTo(field, 0);
            field.CopyTo(buffer, offset);
            offset += 18;
            buffer[offset] = product.Form;
            offset++;
            buffer[offset] = product.Usage;
            offset++;
            BitConverter.GetBytes(product.RateScale).CopyTo(buffer, offset);
            offset += 4;
            BitConverter.GetBytes(product.PreciseRate).CopyTo(buffer, offset);
            offset += 4;
            field = new byte[8];
            Encoding.ASCII.GetBytes(product.RevisionCode).CopyTo(field, 0);
            field.CopyTo(buffer, offset);
            offset += 8;
            buffer[offset] = product.Reserved1;
            offset++;
            buffer[offset] = product.Reserved2;
            offset++;
            field = new byte[8];
            Encoding.ASCII.GetBytes(product.BatchCode).CopyTo(field, 0);
            field.CopyTo(buffer, offset);
            offset += 8;
            BitConverter.GetBytes(product.Reserved3).CopyTo(buffer, offset);
            offset += 2;
            buffer[offset] = product.LevelCount;
            offset++;
            field = new byte[8];
            Encoding.ASCII.GetBytes(product.RegionCode).CopyTo(field, 0);
            field.CopyTo(buffer, offset);
            offset += 8;
            BitConverter.GetBytes(product.UnitWeight).CopyTo(buffer, offset);
            offset += 4;
            // The tail mirrors the constructor. Version 1 writes the two legacy values; version 2
            // writes the flag byte and then only the groups its bits select.
            if (this.header.RecVersion == 1)
            {
                BitConverter.GetBytes(product.LegacyValue1).CopyTo(buffer, offset);
                offset += 4;
                BitConverter.GetBytes(product.LegacyValue2).CopyTo(buffer, offset);
                offset += 4;
            }
            else
            {
                buffer[offset] = product.Flags;
                offset++;
                if ((product.Flags & (byte)ProductFlags.PF_AdvancedSeedSense) != 0)
                {
                    BitConverter.GetBytes(product.AdvancedSeedIndex).CopyTo(buffer, offset);
                    offset += 2;
                    BitConverter.GetBytes(product.SeedSenseRateA).CopyTo(buffer, offset);
                    offset += 2;
                    BitConverter.GetBytes(product.SeedSenseRateB).CopyTo(buffer, offset);
                    offset += 2;
                    BitConverter.GetBytes(product.SeedSenseRateC).CopyTo(buffer, offset);
                    offset += 2;
                    BitConverter.GetBytes(product.SeedSenseRateD).CopyTo(buffer, offset);
                    offset += 2;
                }
                if ((product.Flags & (byte)ProductFlags.PF_DownForceLogging) != 0)
                {
                    BitConverter.GetBytes(product.ForceLogRateA).CopyTo(buffer, offset);
                    offset += 2;
                    BitConverter.GetBytes(product.ForceLogRateB).CopyTo(buffer, offset);
                    offset += 2;
                    BitConverter.GetBytes(product.ForceLogRateC).CopyTo(buffer, offset);
                    offset += 2;
                    BitConverter.GetBytes(product.ForceLogRateD).CopyTo(buffer, offset);
                    offset += 2;
                }
            }
        }
    }

    /// <summary>
    /// Bit values tested against each product's Flags byte. Bits combine, so 6 means both optional
    /// groups are present.
    /// </summary>
    private enum ProductFlags : byte
    {
        PF_DesktopIgnore = 1,
        PF_AdvancedSeedSense = 2,
        PF_DownForceLogging = 4,
    }
}
