/*
 * Holds a record's body as raw bytes at construction and decodes it later in Load. Its layout
 * depends on a ProfileTable's zone, range and point counts and on a ProductTable's flag bits. Load
 * reads one uint32 per zone, then one cell per range of each zone, then one extra entry per flat
 * point of each zone. Optional metric groups are inserted where the flags call for them. The
 * getters scale raw values into doubles and map sentinel values to -1, while serialization writes
 * the stored raw bytes back unchanged.
 */
using BelviTia;
using System.Collections.Generic;
using System.IO;

internal class SectionMap : V2Record
{
    /// <summary>
    /// Taken from the header's RecLength, and also used as the serialized length.
    /// </summary>
    protected int DataLength;
    protected byte[] RawData;
    /// <summary>
    /// Kept after Load so the metric getters test the same flags that Load used to size each entry.
    /// </summary>
    protected ProductTable Mapping;
    protected List<uint> Offsets = new List<uint>();
    protected List<List<SectionCell>> Cells = new List<List<SectionCell>>();
    protected List<List<ExtraCell>> Extras = new List<List<ExtraCell>>();

    /// <summary>
    /// Reads the whole body without interpreting it. Load must run before any getter, since the
    /// lists start empty.
    /// </summary>
    public SectionMap(RecordHeader header, BinaryReader reader)
    {
        this.header = header;
        this.idType = V2Record.V2IDTypes.IDAsUint32;
        if (SupportsRecVersion(header.RecVersion))
        {
            DataLength = (int)header.RecLength;
            RawData = new byte[DataLength];
            RawData = reader.ReadBytes(DataLength);
            return;
        }
        reader.BaseStream.Seek(header.RecLength, SeekOrigin.Current);
    }

    protected SectionMap()
    {
        this.header = null;
        this.idType = V2Record.V2IDTypes.IDAsUint32;
        RawData = null;
    }

    /// <summary>
    /// The lists are appended to, not cleared, so a second call adds another set after the first.
    /// RawData is non-null only when the constructor accepted the version. For one zone of 2 ranges
    /// and 3 points whose product has flags 2, Load reads 4 offset bytes, 2 cells of 9 + 8 bytes
    /// and 3 extras of 2 + 8 bytes, 68 bytes in all. Reading past the end throws
    /// EndOfStreamException.
    /// </summary>
    public void Load(ProfileTable profile, ProductTable products)
    {
        Mapping = products;
        using (MemoryStream stream = new MemoryStream(RawData))
        {
            BinaryReader reader = new BinaryReader(stream);
            int zoneCount = profile.GetZoneCount();
            for (int zone = 0; zone < zoneCount; zone++)
            {
                uint offset = reader.ReadUInt32();
                Offsets.Add(offset);
            }
            for (int zone = 0; zone < zoneCount; zone++)
            {
                List<SectionCell> cells = new List<SectionCell>();
                int rangeCount = profile.GetRangeCount(zone);
                for (int range = 0; range < rangeCount; range++)
                {
                    SectionCell cell = new SectionCell();
                    cell.Status = reader.ReadByte();
                    cell.StartTime = reader.ReadUInt32();
                    cell.EndTime = reader.ReadUInt32();
                    // The zone index is passed as the product index, so zone N's cell size follows
                    // product N's flags. The product table therefore needs at least as many
                    // entries as there are zones.
                    if (Mapping.HasAdvancedSeedSense(zone))
                    {
                        cell.Metric1 = reader.ReadUInt16();
                        cell.Metric2 = reader.ReadUInt16();
                        cell.Metric3 = reader.ReadUInt16();
                        cell.Metric4 = reader.ReadUInt16();
                    }
                    if (Mapping.HasDownForceLogging(zone))
                    {
                        cell.Metric5 = reader.ReadUInt16();
                        cell.Metric6 = reader.ReadUInt16();
                        cell.Metric7 = reader.ReadUInt16();
                        cell.Metric8 = reader.ReadUInt16();
                    }
                    cells.Add(cell);
                }
                Cells.Add(cells);
            }
            for (int zone = 0; zone < zoneCount; zone++)
            {
                List<ExtraCell> extras = new List<ExtraCell>();
                // Extras are indexed by the flat point number that ProfileTable uses across all of
                // a zone's ranges.
                int pointTotal = profile.GetPointTotal(zone);
                for (int point = 0; point < pointTotal; point++)
                {
                    ExtraCell extra = new ExtraCell();
                    extra.Value = reader.ReadUInt16();
                    if (Mapping.HasAdvancedSeedSense(zone))
                    {
                        extra.Metric1 = reader.ReadUInt16();
                        extra.Metric2 = reader.ReadUInt16();
                        extra.Metric3 = reader.ReadUInt16();
                        extra.Metric4 = reader.ReadUInt16();
                    }
                    if (Mapping.HasDownForceLogging(zone))
                    {
                        extra.Metric5 = reader.ReadUInt16();
                        extra.Metric6 = reader.ReadUInt16();
                        extra.Metric7 = reader.ReadUInt16();
                        extra.Metric8 = reader.ReadUInt16();
                    }
                    extras.Add(extra);
                }
                Extras.Add(extras);
            }
        }
    }

    /// <summary>
    /// uint.MaxValue marks an absent value and yields -1. Otherwise the raw count is in units of
    /// 1e-7, so 25,000,000 gives 2.5. Start and end times follow the same rule.
    /// </summary>
    public double GetOffset(int zone)
    {
        if (Offsets[zone] == uint.MaxValue)
        {
            return -1d;
        }
        return Offsets[zone] * 1e-07;
    }

    public double GetStartTime(int zone, int range)
    {
        if (Cells[zone][range].StartTime == uint.MaxValue)
        {
            return -1d;
        }
        return Cells[zone][range].StartTime * 1e-07;
    }

    public double GetEndTime(int zone, int range)
    {
        if (Cells[zone][range].EndTime == uint.MaxValue)
        {
            return -1d;
        }
        return Cells[zone][range].EndTime * 1e-07;
    }

    /// <summary>
    /// The byte is cast unchecked, so values other than 0, 1 and 2 come back as undefined enum
    /// values.
    /// </summary>
    public SectionMap.V2_SectionStatus GetStatus(int zone, int range)
    {
        return (SectionMap.V2_SectionStatus)Cells[zone][range].Status;
    }

    /// <summary>
    /// Returns -1 when the zone's product lacks the seed group or the raw value is 65535. Metrics 1
    /// to 3 use hundredths and metric 4 uses thousandths, matching ProductTable's seed rates.
    /// </summary>
    public double GetCellMetric1(int zone, int range)
    {
        if (Mapping.HasAdvancedSeedSense(zone) && Cells[zone][range].Metric1 != 65535)
        {
            return Cells[zone][range].Metric1 * 0.01;
        }
        return -1d;
    }

    public double GetCellMetric2(int zone, int range)
    {
        if (Mapping.HasAdvancedSeedSense(zone) && Cells[zone][range].Metric2 != 65535)
        {
            return Cells[zone][range].Metric2 * 0.01;
        }
        return -1d;
    }

    public double GetCellMetric3(int zone, int range)
    {
        if (Mapping.HasAdvancedSeedSense(zone) && Cells[zone][range].Metric3 != 65535)
        {
            return Cells[zone][range].Metric3 * 0.01;
        }
        return -1d;
    }

    public double GetCellMetric4(int zone, int range)
    {
        if (Mapping.HasAdvancedSeedSense(zone) && Cells[zone][range].Metric4 != 65535)
        {
            return Cells[zone][range].Metric4 * 0.001;
        }
        return -1d;
    }

    /// <summary>
    /// The force-log metrics use tenths for 5 and 6 and hundredths for 7 and 8, so a raw 250 gives
    /// 25 or 2.5.
    /// </summary>
    public double GetCellMetric5(int zone, int range)
    {
        if (Mapping.HasDownForceLogging(zone) && Cells[zone][range].Metric5 != 65535)
        {
            return Cells[zone][range].Metric5 * 0.1;
        }
        return -1d;
    }

    public double GetCellMetric6(int zone, int range)
    {
        if (Mapping.HasDownForceLogging(zone) && Cells[zone][range].Metric6 != 65535)
        {
            return Cells[zone][range].Metric6 * 0.1;
        }
        return -1d;
    }

    public double GetCellMetric7(int zone, int range)
    {
        if (Mapping.HasDownForceLogging(zone) && Cells[zone][range].Metric7 != 65535)
        {
            return Cells[zone][range].Metric7 * 0.01;
        }
        return -1d;
    }

    public double GetCellMetric8(int zone, int range)
    {
        if (Mapping.HasDownForceLogging(zone) && Cells[zone][range].Metric8 != 65535)
        {
            return Cells[zone][range].Metric8 * 0.01;
        }
        return -1d;
    }

    /// <summary>
    /// Stored in ten-thousandths with 65535 as the absent marker, so a raw 12345 gives 1.2345.
    /// </summary>
    public double GetExtraValue(int zone, int point)
    {
        if (Extras[zone][point].Value == 65535)
        {
            return -1d;
        }
        return Extras[zone][point].Value * 0.0001;
    }

    /// <summary>
    /// The extra metrics use the same flags, sentinel and scales as the cell metrics above.
    /// </summary>
    public double GetExtraMetric1(int zone, int point)
    {
        if (Mapping.HasAdvancedSeedSense(zone) && Extras[zone][point].Metric1 != 65535)
        {
            return Extras[zone][point].Metric1 * 0.01;
        }
        return -1d;
    }

    public double GetExtraMetric2(int zone, int point)
    {
        if (Mapping.HasAdvancedSeedSense(zone) && Extras[zone][point].Metric2 != 65535)
        {
            return Extras[zone][point].Metric2 * 0.01;
        }
        return -1d;
    }

    public double GetExtraMetric3(int zone, int point)
    {
        if (Mapping.HasAdvancedSeedSense(zone) && Extras[zone][point].Metric3 != 65535)
        {
            return Extras[zone][point].Metric3 * 0.01;
        }
        return -1d;
    }

    public double GetExtraMetric4(int zone, int point)
    {
        if (Mapping.HasAdvancedSeedSense(zone) && Extras[zone][point].Metric4 != 65535)
        {
            return Extras[zone][point].Metric4 * 0.001;
        }
        return -1d;
    }

    public double GetExtraMetric5(int zone, int point)
    {
        if (Mapping.HasDownForceLogging(zone) && Extras[zone][point].Metric5 != 65535)
        {
            return Extras[zone][point].Metric5 * 0.1;
        }
        return -1d;
    }

    public double GetExtraMetric6(int zone, int point)
    {
        if (Mapping.HasDownForceLogging(zone) && Extras[zone][point].Metric6 != 65535)
        {
            return Extras[zone][point].Metric6 * 0.1;
        }
        return -1d;
    }

    public double GetExtraMetric7(int zone, int point)
    {
        if (Mapping.HasDownForceLogging(zone) && Extras[zone][point].Metric7 != 65535)
        {
            return Extras[zone][point].Metric7 * 0.01;
        }
        return -1d;
    }

    public double GetExtraMetric8(int zone, int point)
    {
        if (Mapping.HasDownForceLogging(zone) && Extras[zone][point].Metric8 != 65535)
        {
            return Extras[zone][point].Metric8 * 0.01;
        }
        return -1d;
    }

    /// <summary>
    /// These forward to the product table, using the zone index as the product index.
    /// </summary>
    public bool IsDesktopIgnored(int zone)
    {
        return Mapping.IsDesktopIgnored(zone);
    }

    public bool HasAdvancedSeedSense(int zone)
    {
        return Mapping.HasAdvancedSeedSense(zone);
    }

    public bool HasDownForceLogging(int zone)
    {
        return Mapping.HasDownForceLogging(zone);
    }

    public override V2Record Duplicate()
    {
        SectionMap copy = new SectionMap();
        V2Record source = this;
        copy.Copy(ref source);
        return copy;
    }

    public override void Copy(ref V2Record source)
    {
        base.Copy(ref source);
        SectionMap other = (SectionMap)source;
        DataLength = other.DataLength;
        RawData = other.RawData;
        // The lists, the raw bytes and the product table are shared by reference with the source.
        Offsets = other.Offsets;
        Cells = other.Cells;
        Extras = other.Extras;
        Mapping = other.Mapping;
    }

    protected override byte GetDefaultRecVersion()
    {
        return 2;
    }

    protected override bool SupportsRecVersion(int version)
    {
        return version == 1 || version == 2;
    }

    /// <summary>
    /// Serialization returns the raw bytes captured at construction, so parsed values are not
    /// re-encoded.
    /// </summary>
    protected override int ByteBufferLength()
    {
        return DataLength;
    }

    protected override void BuildByteBuffer(ref byte[] buffer)
    {
        // A buffer shorter than DataLength is left untouched.
        if (buffer.Length < ByteBufferLength())
        {
            return;
        }
        RawData.CopyTo(buffer, 0);
    }

    public enum V2_SectionStatus : byte
    {
        V2_SSDisabled = 0,
        V2_SSManual = 1,
        V2_SSPrescription = 2,
    }
}
