/*
 * Parses a record made of a small header with three raw ushort limits followed by a three-level
 * tree of zones, ranges and points, and serializes it back in the same order. Every raw value is
 * an unsigned count of hundredths. Most getters scale by 0.01, and the limit-style values also
 * subtract 50, rounding to two decimals. Points are addressed per zone by one flat index that runs
 * across all of the zone's ranges in order. Several helpers convert between that flat index and a
 * range plus a position within it.
 */
using BelviTia;
using System;
using System.Collections.Generic;
using System.IO;

internal class ProfileTable : V2Record
{
    protected byte FormatFlag;
    protected ushort ResolutionRaw;
    protected ushort LowerLimitRaw;
    protected ushort UpperLimitRaw;
    protected byte ZoneCount;
    /// <summary>
    /// Initialized here so both constructors start with an empty list. The parsing constructor
    /// appends one Zone per ZoneCount.
    /// </summary>
    protected List<ProfileTable.Zone> Zones = new List<ProfileTable.Zone>();

    /// <summary>
    /// Expects the reader at the record body. The layout is a flag byte, three ushorts and a zone
    /// count, then per zone a range count. Each range has a point count, minimum, maximum and step,
    /// followed by its points of three ushorts each.
    /// </summary>
    public ProfileTable(RecordHeader header, BinaryReader reader)
    {
        this.header = header;
        this.idType = V2Record.V2IDTypes.IDAsstring;
        if (SupportsRecVersion(header.RecVersion))
        {
            FormatFlag = reader.ReadByte();
            ResolutionRaw = reader.ReadUInt16();
            LowerLimitRaw = reader.ReadUInt16();
            UpperLimitRaw = reader.ReadUInt16();
            ZoneCount = reader.ReadByte();
            for (int zoneIndex = 0; zoneIndex < ZoneCount; zoneIndex++)
            {
                // Zone, Range and Point are structs, so each is filled completely before it is
                // added. The list stores a copy, and later changes to the local would not reach
                // it.
                Zone zone = default(Zone);
                zone.RangeCount = reader.ReadByte();
                zone.Ranges = new List<Range>();
                for (int rangeIndex = 0; rangeIndex < zone.RangeCount; rangeIndex++)
                {
                    Range range = default(Range);
                    range.PointCount = reader.ReadByte();
                    range.Minimum = reader.ReadUInt16();
                    range.Maximum = reader.ReadUInt16();
                    range.Step = reader.ReadUInt16();
                    range.Points = new List<Point>();
                    for (int pointIndex = 0; pointIndex < range.PointCount; pointIndex++)
                    {
                        Point point = default(Point);
                        point.Minimum = reader.ReadUInt16();
                        point.Maximum = reader.ReadUInt16();
                        point.Value = reader.ReadUInt16();
                        range.Points.Add(point);
                    }
                    zone.Ranges.Add(range);
                }
                Zones.Add(zone);
            }
            return;
        }
        // Other versions are skipped by RecLength so the stream lands on the next record, leaving
        // ZoneCount at 0 and Zones empty.
        reader.BaseStream.Seek(header.RecLength, SeekOrigin.Current);
    }

    public ProfileTable()
    {
        this.header = null;
        this.idType = V2Record.V2IDTypes.IDAsstring;
    }

    public override V2Record Duplicate()
    {
        ProfileTable copy = new ProfileTable();
        V2Record source = this;
        copy.Copy(ref source);
        return copy;
    }

    public override void Copy(ref V2Record source)
    {
        base.Copy(ref source);
        ProfileTable other = (ProfileTable)source;
        FormatFlag = other.FormatFlag;
        ResolutionRaw = other.ResolutionRaw;
        LowerLimitRaw = other.LowerLimitRaw;
        UpperLimitRaw = other.UpperLimitRaw;
        ZoneCount = other.ZoneCount;
        // Zones is shared by reference with the source, not cloned.
        Zones = other.Zones;
    }

    public int GetZoneCount()
    {
        return ZoneCount;
    }

    /// <summary>
    /// GetRangeCount, GetPointTotal, GetPointCount, GetPointSpan and FindRangeIndex do no bounds
    /// checks, so a bad zone or range throws from the list.
    /// </summary>
    public int GetRangeCount(int zone)
    {
        return Zones[zone].RangeCount;
    }

    public int GetPointTotal(int zone)
    {
        int total = 0;
        for (int rangeIndex = 0; rangeIndex < Zones[zone].RangeCount; rangeIndex++)
        {
            total += Zones[zone].Ranges[rangeIndex].PointCount;
        }
        return total;
    }

    public int GetPointCount(int zone, int range)
    {
        return Zones[zone].Ranges[range].PointCount;
    }

    /// <summary>
    /// Gives the half-open flat point span [first, last) of one range. With ranges of 3, 2 and 4
    /// points, range 2 gives first 5 and last 9.
    /// </summary>
    public void GetPointSpan(int zone, int range, ref int first, ref int last)
    {
        first = last = 0;
        for (int rangeIndex = 0; rangeIndex < range; rangeIndex++)
        {
            first = first + Zones[zone].Ranges[rangeIndex].PointCount;
        }
        last = first + Zones[zone].Ranges[range].PointCount;
    }

    /// <summary>
    /// Maps a flat point index to its range. With counts 3, 2 and 4, point 4 passes running totals
    /// 3 and 5 and returns range 1. A point at or beyond the zone's total also returns 0, the same
    /// result as range 0.
    /// </summary>
    public int FindRangeIndex(int zone, int point)
    {
        int total = 0;
        int rangeCount = Zones[zone].RangeCount;
        for (int rangeIndex = 0; rangeIndex < rangeCount; rangeIndex++)
        {
            total += Zones[zone].Ranges[rangeIndex].PointCount;
            if (point < total)
            {
                return rangeIndex;
            }
        }
        return 0;
    }

    /// <summary>
    /// These three hide the base V2Record members of the same name with new, so a call through a
    /// V2Record reference reaches the base version instead. For example, a LowerLimitRaw of 7500
    /// gives 75.00 - 50 = 25.00, and a raw 0 gives -50.00.
    /// </summary>
    public new double GetIdType()
    {
        return Math.Round(LowerLimitRaw * 0.01 - 50d, 2);
    }

    public new double GetId()
    {
        return Math.Round(UpperLimitRaw * 0.01 - 50d, 2);
    }

    /// <summary>
    /// Resolution has no offset, so a raw 25 gives 0.25.
    /// </summary>
    public new double GetIdString()
    {
        return Math.Round(ResolutionRaw * 0.01, 2);
    }

    /// <summary>
    /// Sums the scaled steps of every range in the zone. GetRangeCount is unchecked, so the zone
    /// must be valid even though GetRangeStep checks it.
    /// </summary>
    public double GetZoneTotal(int zone)
    {
        double total = 0d;
        int rangeCount = GetRangeCount(zone);
        for (int rangeIndex = 0; rangeIndex < rangeCount; rangeIndex++)
        {
            total += GetRangeStep(zone, rangeIndex);
        }
        return total;
    }

    /// <summary>
    /// Returns 0 for an out-of-range zone or range. A raw minimum of 5000 also yields 0.
    /// </summary>
    public double GetRangeMinimum(int zone, int range)
    {
        if (zone < 0 || zone >= ZoneCount)
        {
            return 0d;
        }
        int rangeCount = GetRangeCount(zone);
        if (range < 0 || range >= rangeCount)
        {
            return 0d;
        }
        return Math.Round(Zones[zone].Ranges[range].Minimum * 0.01 - 50d, 2);
    }

    public double GetRangeMaximum(int zone, int range)
    {
        if (zone < 0 || zone >= ZoneCount)
        {
            return 0d;
        }
        int rangeCount = GetRangeCount(zone);
        if (range < 0 || range >= rangeCount)
        {
            return 0d;
        }
        return Math.Round(Zones[zone].Ranges[range].Maximum * 0.01 - 50d, 2);
    }

    public double GetRangeStep(int zone, int range)
    {
        if (zone < 0 || zone >= ZoneCount)
        {
            return 0d;
        }
        int rangeCount = GetRangeCount(zone);
        if (range < 0 || range >= rangeCount)
        {
            return 0d;
        }
        return Math.Round(Zones[zone].Ranges[range].Step * 0.01, 2);
    }

    /// <summary>
    /// The zone is checked before calling GetPointTotal because that helper is unchecked. The loop
    /// then walks the ranges, subtracting each count: with counts 3 and 2, flat point 4 becomes
    /// local point 1 of range 1. The check against the total keeps the walk from running past the
    /// last range.
    /// </summary>
    public double GetPointMinimum(int zone, int point)
    {
        if (zone < 0 || zone >= ZoneCount)
        {
            return 0d;
        }
        int pointTotal = GetPointTotal(zone);
        if (point < 0 || point >= pointTotal)
        {
            return 0d;
        }
        int rangeIndex = 0;
        while (point >= Zones[zone].Ranges[rangeIndex].PointCount)
        {
            point -= Zones[zone].Ranges[rangeIndex].PointCount;
            rangeIndex++;
        }
        return Math.Round(Zones[zone].Ranges[rangeIndex].Points[point].Minimum * 0.01 - 50d, 2);
    }

    public double GetPointMaximum(int zone, int point)
    {
        if (zone < 0 || zone >= ZoneCount)
        {
            return 0d;
        }
        int pointTotal = GetPointTotal(zone);
        if (point < 0 || point >= pointTotal)
        {
            return 0d;
        }
        int rangeIndex = 0;
        while (point >= Zones[zone].Ranges[rangeIndex].PointCount)
        {
            point -= Zones[zone].Ranges[rangeIndex].PointCount;
            rangeIndex++;
        }
        return Math.Round(Zones[zone].Ranges[rangeIndex].Points[point].Maximum * 0.01 - 50d, 2);
    }

    public double GetPointValue(int zone, int point)
    {
        if (zone < 0 || zone >= ZoneCount)
        {
            return 0d;
        }
        int pointTotal = GetPointTotal(zone);
        if (point < 0 || point >= pointTotal)
        {
            return 0d;
        }
        int rangeIndex = 0;
        while (point >= Zones[zone].Ranges[rangeIndex].PointCount)
        {
            point -= Zones[zone].Ranges[rangeIndex].PointCount;
            rangeIndex++;
        }
        // The point value has no offset, so a raw 1234 returns 12.34.
        return Math.Round(Zones[zone].Ranges[rangeIndex].Points[point].Value * 0.01, 2);
    }

    protected override byte GetDefaultRecVersion()
    {
        return 1;
    }

    protected override bool SupportsRecVersion(int version)
    {
        // Only version 1 is parsed; the constructor skips any other.
        return version == 1;
    }

    /// <summary>
    /// Must agree with BuildByteBuffer: 8 header bytes, 1 per zone, 7 per range and 6 per point.
    /// One zone with ranges of 3 and 1 points gives 8 + 1 + 14 + 24 = 47.
    /// </summary>
    protected override int ByteBufferLength()
    {
        int length = 8;
        for (int zoneIndex = 0; zoneIndex < ZoneCount; zoneIndex++)
        {
            length++;
            for (int rangeIndex = 0; rangeIndex < Zones[zoneIndex].RangeCount; rangeIndex++)
            {
                length += 7;
                length += 6 * Zones[zoneIndex].Ranges[rangeIndex].PointCount;
            }
        }
        return length;
    }

    protected override void BuildByteBuffer(ref byte[] buffer)
    {
        // A buffer shorter than the computed length is left untouched, without error.
        if (buffer.Length < ByteBufferLength())
        {
            return;
        }
        int offset = 0;
        buffer[offset] = FormatFlag;
        offset++;
        BitConverter.GetBytes(ResolutionRaw).CopyTo(buffer, offset);
        offset += 2;
        BitConverter.GetBytes(LowerLimitRaw).CopyTo(buffer, offset);
        offset += 2;
        BitConverter.GetBytes(UpperLimitRaw).CopyTo(buffer, offset);
        offset += 2;
        buffer[offset] = ZoneCount;
        offset++;
        for (int zoneIndex = 0; zoneIndex < ZoneCount; zoneIndex++)
        {
            Zone zone = Zones[zoneIndex];
            buffer[offset] = zone.RangeCount;
            offset++;
            for (int rangeIndex = 0; rangeIndex < zone.RangeCount; rangeIndex++)
            {
                Range range = zone.Ranges[rangeIndex];
                buffer[offset] = range.PointCount;
                offset++;
                BitConverter.GetBytes(range.Minimum).CopyTo(buffer, offset);
                offset += 2;
                BitConverter.GetBytes(range.Maximum).CopyTo(buffer, offset);
                offset += 2;
                BitConverter.GetBytes(range.Step).CopyTo(buffer, offset);
                offset += 2;
                for (int pointIndex = 0; pointIndex < range.PointCount; pointIndex++)
                {
                    Point point = range.Points[pointIndex];
                    BitConverter.GetBytes(point.Minimum).CopyTo(buffer, offset);
                    offset += 2;
                    BitConverter.GetBytes(point.Maximum).CopyTo(buffer, offset);
                    offset += 2;
                    BitConverter.GetBytes(point.Value).CopyTo(buffer, offset);
                    offset += 2;
                }
            }
        }
    }

    public struct Point
    {
        public ushort Minimum;
        public ushort Maximum;
        public ushort Value;
    }

    /// <summary>
    /// PointCount is what gets serialized and counted. The loops use it rather than Points.Count,
    /// so the two must stay equal.
    /// </summary>
    public struct Range
    {
        public ushort Minimum;
        public ushort Maximum;
        public ushort Step;
        public byte PointCount;
        public List<ProfileTable.Point> Points;
    }

    public struct Zone
    {
        public byte RangeCount;
        public List<ProfileTable.Range> Ranges;
    }
}
