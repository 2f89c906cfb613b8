using BelviTia;
using System;
using System.IO;
using System.Text;

/// <summary>
/// Single guidance swath (AutoGuidanceSwathSetup record). Its body has the layout of the full
/// (version 1) multi-swath setup: 99 fixed bytes, then the polygon relative to the reference point;
/// distances in millimetres, heading in 1e-5 degrees, minimum turning radius in tenths.
/// </summary>
internal class SwathSetup : GuidanceNative
{
    /// <summary>
    /// An unsupported version is skipped by its length so the stream stays on the next record, and
    /// the fields keep their defaults.
    /// </summary>
    public SwathSetup(RecordHeader ted, BinaryReader br)
    {
        header = ted;
        idType = V2IDTypes.IDAsstring;
        if (!SupportsRecVersion(ted.RecVersion))
        {
            br.BaseStream.Seek(ted.RecLength, SeekOrigin.Current);
            return;
        }
        // These are the fields in stored order, 99 bytes before the polygon: p 1, q 8 ASCII, tq
        // 18, tr 1, two 6-byte timestamps, ts 1, d 4, r, s and t 4 each, u 2, m and y 1 each, v, e
        // and f 2 each, n 32.
        p = br.ReadByte();
        q = Encoding.ASCII.GetString(br.ReadBytes(8)).TrimEnd('\0');
        tq = TextEncodings.Default.GetString(br.ReadBytes(18)).TrimEnd('\0');
        tr = br.ReadByte();
        w = new CompactTimestamp(br.ReadByte(), br.ReadByte(), br.ReadByte(), br.ReadByte(), br.ReadByte(), br.ReadByte());
        x = new CompactTimestamp(br.ReadByte(), br.ReadByte(), br.ReadByte(), br.ReadByte(), br.ReadByte(), br.ReadByte());
        ts = br.ReadByte();
        d = br.ReadInt32();
        r = br.ReadUInt32();
        s = br.ReadUInt32();
        t = br.ReadUInt32();
        u = br.ReadUInt16();
        m = br.ReadByte();
        y = br.ReadByte();
        v = br.ReadInt16();
        e = br.ReadInt16();
        f = br.ReadInt16();
        n = br.ReadBytes(32);
        // The polygon is relative to the whole-degree reference point in e and f.
        g = new PolygonSpatial(br, e, f);
    }

    /// <summary>
    /// A new swath: line type, undefined DGPS, reference point unset (200).
    /// </summary>
    public SwathSetup(string id, string name)
    {
        InitFromString(id, name, V2RecTypes.AutoGuidanceSwathSetup);
        idType = V2IDTypes.IDAsstring;
        tr = (byte)V2_SwathType.Line;
        ts = (byte)V2_DGPSType.Undefined;
        // 200 marks the reference point as unset.
        e = 200;
        f = 200;
        g = new PolygonSpatial(V2_PolygonDirection.V2_DirectionUndefined, V2_PolygonType.V2_External);
    }

    /// <summary>
    /// The single-swath form of a multi-swath record (same id, name and values).
    /// </summary>
    public SwathSetup(MultiSwathSetupRecord multi) : this(multi.GetIdString(), multi.GetName())
    {
        // Most values go through the setters, so each is converted to stored units again. The
        // swath type and the polygon are assigned directly, the polygon as a Duplicate.
        SwathName(multi.SwathName());
        tr = (byte)multi.SwathType();
        DGPSType(multi.DGPSType());
        RemarkDistance(multi.RemarkDistance());
        ReferenceLatitude(multi.ReferenceLatitude());
        ReferenceLongitude(multi.ReferenceLongitude());
        g = (PolygonSpatial)multi.Points().Duplicate();
        ModifedTime(multi.ModifedTime());
        CreatedTime(multi.CreatedTime());
        Heading(multi.Heading());
        CircleRadius(multi.CircleRadius());
        SwathWidth(multi.SwathWidth());
        MinTurningRadius(multi.MinTurningRadius());
        NumHeadlands(multi.NumHeadlands());
        NumSkippedSwaths(multi.NumSkippedSwaths());
        LastSkippedSwathNum(multi.LastSkippedSwathNum());
        SwathGroup(multi.SwathGroup());
    }

    private SwathSetup()
    {
    }

    public override V2Record Duplicate()
    {
        SwathSetup copy = new SwathSetup();
        V2Record self = this;
        copy.Copy(ref self);
        return copy;
    }

    public override void Copy(ref V2Record source)
    {
        base.Copy(ref source);
        SwathSetup other = (SwathSetup)source;
        p = other.p; q = other.q; tq = other.tq; tr = other.tr;
        w = new CompactTimestamp(other.w); x = new CompactTimestamp(other.x);
        ts = other.ts; d = other.d; r = other.r; s = other.s; t = other.t; u = other.u;
        m = other.m; y = other.y; v = other.v; e = other.e; f = other.f;
        // The byte array is cloned so the two records never share it.
        n = (byte[])other.n.Clone();
        g = (PolygonSpatial)other.g.Duplicate();
        ac = other.ac;
    }

    public void SnapReferenceToFirstPoint()
    {
        // This acts only while a coordinate is unset (200), and then the polygon needs at least
        // one point. Both are truncated toward zero.
        if (e != 200 && f != 200)
            return;
        PointSpatial first = g.GetPoint(0);
        e = (short)first.GetLatitude();
        f = (short)first.GetLongitude();
    }

    public override string SwathName() => tq;
    /// <summary>
    /// A null leaves the name unchanged, and a longer one is cut to 18 characters.
    /// </summary>
    public override void SwathName(string value) { if (value != null) { tq = value.Length < 18 ? value : value.Substring(0, 18); } }
    public override V2_SwathType SwathType() => (V2_SwathType)tr;
    public override void SwathType(V2_SwathType value) { tr = (byte)value; Stamp(); }
    public override V2_DGPSType DGPSType() => (V2_DGPSType)ts;
    public override void DGPSType(V2_DGPSType value) { ts = (byte)value; Stamp(); }
    /// <summary>
    /// Stored in millimetres: 1.2346 is stored as 1235 and read back as 1.235.
    /// </summary>
    public override double RemarkDistance() => Math.Round(d * 0.001, 3);
    public override void RemarkDistance(double value) { d = (int)Math.Round(value / 0.001, 0); Stamp(); }
    /// <summary>
    /// The reference point is in whole degrees, and the setter truncates, e.g. 45.9 becomes 45.
    /// </summary>
    public override double ReferenceLatitude() => e;
    public override void ReferenceLatitude(double value) { e = (short)value; Stamp(); }
    public override double ReferenceLongitude() => f;
    public override void ReferenceLongitude(double value) { f = (short)value; Stamp(); }
    public override PolygonSpatial Points() => g;
    public override void Points(PolygonSpatial value) { g = value; Stamp(); }
    public override DateTime ModifedTime() => ToTime(x);
    public override void ModifedTime(DateTime value) { x = FromTime(value); Stamp(); }
    public override DateTime CreatedTime() => ToTime(w);
    public override void CreatedTime(DateTime value) { w = FromTime(value); }
    /// <summary>
    /// uint.MaxValue marks no heading and reads as 0. Units are 1e-5 degrees, so 90 is stored as
    /// 9000000.
    /// </summary>
    public override double Heading() => r != uint.MaxValue ? Math.Round(r * 1E-05, 5) : 0.0;
    public override void Heading(double value)
    {
        // Wraps into 0 to 360: -90 gives -9000000 % 36000000 = -9000000, plus 36000000 = 27000000,
        // read as 270. 360 is stored as 0.
        int raw = (int)Math.Round(value / 1E-05, 0) % 36000000;
        r = (uint)(raw < 0 ? raw + 36000000 : raw);
        Stamp();
    }
    /// <summary>
    /// uint.MaxValue reads as 0. Negative input is stored as 0, otherwise millimetres as for
    /// RemarkDistance.
    /// </summary>
    public override double CircleRadius() => s != uint.MaxValue ? Math.Round(s * 0.001, 3) : 0.0;
    public override void CircleRadius(double value) { s = value < 0.0 ? 0U : (uint)Math.Round(value / 0.001, 0); Stamp(); }
    public override double SwathWidth() => t != uint.MaxValue ? Math.Round(t * 0.001, 3) : 0.0;
    public override void SwathWidth(double value) { t = value < 0.0 ? 0U : (uint)Math.Round(value / 0.001, 0); Stamp(); }
    /// <summary>
    /// ushort.MaxValue reads as 0. Tenths: 7.34 becomes 73 and reads as 7.3.
    /// </summary>
    public override double MinTurningRadius() => u != ushort.MaxValue ? Math.Round(u * 0.1, 1) : 0.0;
    public override void MinTurningRadius(double value) { u = value < 0.0 ? (ushort)0 : (ushort)Math.Round(value / 0.1, 0); Stamp(); }
    public override int NumHeadlands() => m;
    /// <summary>
    /// The byte cast keeps the low 8 bits, e.g. 300 is stored as 44.
    /// </summary>
    public override void NumHeadlands(int value) { m = (byte)value; Stamp(); }
    public override int NumSkippedSwaths() => y;
    public override void NumSkippedSwaths(int value) { y = (byte)value; Stamp(); }
    public override int LastSkippedSwathNum() => v;
    public override void LastSkippedSwathNum(int value) { v = (short)value; Stamp(); }
    public override string SwathGroup() => q;
    /// <summary>
    /// The value must not be null. It is cut to the 8-character group field.
    /// </summary>
    public override void SwathGroup(string value) { q = value.Length < 8 ? value : value.Substring(0, 8); Stamp(); }
    public override int SwathNumber() => z;
    public override void SwathNumber(int value) { z = (ushort)value; Stamp(); }
    public override V2_MapTransformationType MapTransformationType() => ac;
    public override void MapTransformationType(V2_MapTransformationType value) => ac = value;

    private static DateTime ToTime(CompactTimestamp c)
    {
        // A year offset of 0 means unset and gives the default DateTime; otherwise the year is
        // 1970 plus the stored byte.
        return c.YearOffset != 0 ? new DateTime(c.YearOffset + 1970, c.Month, c.Day, c.Hour, c.Minute, c.Second) : new DateTime();
    }

    private static CompactTimestamp FromTime(DateTime value)
    {
        // Only years 1971 to 2225 survive the byte cast. 1970 stores 0, which reads back as unset.
        return new CompactTimestamp((byte)(value.Year - 1970), (byte)value.Month, (byte)value.Day, (byte)value.Hour, (byte)value.Minute, (byte)value.Second);
    }

    protected override byte GetDefaultRecVersion() => 1;

    protected override bool SupportsRecVersion(int Version) => Version == 1;

    /// <summary>
    /// 99 fixed bytes, then the polygon.
    /// </summary>
    protected override int ByteBufferLength() => 99 + g.ByteBufferLength();

    protected override void BuildByteBuffer(ref byte[] buffer)
    {
        if (buffer.Length < ByteBufferLength())
            return;
        // The MemoryStream writes straight into the given buffer, so nothing is copied back.
        using (BinaryWriter bw = new BinaryWriter(new MemoryStream(buffer)))
        {
            bw.Write(p);
            // Fixed pads with zeros or cuts so each field keeps its width and the offsets match
            // the reader.
            bw.Write(Fixed(Encoding.ASCII.GetBytes(q), 8));
            bw.Write(Fixed(TextEncodings.Default.GetBytes(tq), 18));
            bw.Write(tr);
            bw.Write(w.ToBytes());
            bw.Write(x.ToBytes());
            bw.Write(ts);
            bw.Write(d);
            bw.Write(r);
            bw.Write(s);
            bw.Write(t);
            bw.Write(u);
            bw.Write(m);
            bw.Write(y);
            bw.Write(v);
            bw.Write(e);
            bw.Write(f);
            bw.Write(Fixed(n, 32));
            // The polygon starts where the writer stopped, at 99, relative to e and f.
            g.WriteBuffer(buffer, e, f, (int)bw.BaseStream.Position);
        }
    }

    private static byte[] Fixed(byte[] bytes, int length)
    {
        byte[] result = new byte[length];
        Array.Copy(bytes, result, Math.Min(length, bytes.Length));
        return result;
    }
}
