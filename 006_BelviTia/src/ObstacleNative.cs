using BelviTia;
using System;
using System.IO;
using System.Text;

/// <summary>
/// Obstacle polygon record: flags (bit 0 closed polygon, bit 1 warning only), an 18-byte name, the
/// boundary/obstacle subtype, the reference point in whole degrees (two shorts) and the polygon
/// relative to it.
/// </summary>
internal class ObstacleNative : V2Record
{
    protected byte flags;
    protected string name = string.Empty;
    protected byte subType;
    protected short refLat;
    protected short refLon;
    protected PolygonSpatial polygon;

    /// <summary>
    /// An unsupported version is skipped by its length so the stream stays on the next record. The
    /// fields keep their defaults and polygon stays null.
    /// </summary>
    public ObstacleNative(RecordHeader ted, BinaryReader br)
    {
        header = ted;
        idType = V2IDTypes.IDAsUint32;
        if (!SupportsRecVersion(ted.RecVersion))
        {
            br.BaseStream.Seek(ted.RecLength, SeekOrigin.Current);
            return;
        }
        flags = br.ReadByte();
        // The name is a fixed 18-byte field padded with zeros, so trailing NULs are trimmed.
        name = TextEncodings.Default.GetString(br.ReadBytes(18)).TrimEnd('\0');
        subType = br.ReadByte();
        refLat = br.ReadInt16();
        refLon = br.ReadInt16();
        // Points are stored relative to the whole-degree reference point just read, so that point
        // has to come first.
        polygon = new PolygonSpatial(br, refLat, refLon);
    }

    public ObstacleNative(uint portableKey, string Name)
    {
        InitFromUint(portableKey, Name, V2RecTypes.ObstaclePolygons);
        idType = V2IDTypes.IDAsUint32;
        polygon = new PolygonSpatial(V2_PolygonDirection.V2_DirectionUndefined, V2_PolygonType.V2_Internal);
        // 200 is outside every latitude and longitude and marks the reference point as not set;
        // BuildByteBuffer then takes the first point.
        refLat = 200;
        refLon = 200;
        // A new obstacle starts as a closed polygon and not as a warning.
        flags = 0x01;
    }

    protected ObstacleNative()
    {
    }

    public override V2Record Duplicate()
    {
        ObstacleNative r = new ObstacleNative();
        V2Record t = this;
        r.Copy(ref t);
        return r;
    }

    public override void Copy(ref V2Record rRecIn)
    {
        base.Copy(ref rRecIn);
        ObstacleNative other = (ObstacleNative)rRecIn;
        flags = other.flags;
        name = other.name;
        subType = other.subType;
        refLat = other.refLat;
        refLon = other.refLon;
        polygon = (PolygonSpatial)other.polygon.Duplicate();
    }

    /// <summary>Warning only (not a physical obstacle).</summary>
    public bool e() => (flags & 0x02) != 0;

    public void f(bool warning)
    {
        // Only bit 1 changes; the closed flag in bit 0 is kept.
        flags = (byte)(warning ? flags | 0x02 : flags & ~0x02);
        Stamp();
    }

    /// <summary>Closed polygon (false: open polyline).</summary>
    public bool g() => (flags & 0x01) != 0;

    public void h(bool closed)
    {
        flags = (byte)(closed ? flags | 0x01 : flags & ~0x01);
        Stamp();
    }

    public PolygonSpatial i() => polygon;

    public string l() => name;

    public void m(string value)
    {
        // Null becomes empty and anything longer is cut to the 18-character field; the write also
        // caps the encoded bytes at 18.
        name = value == null ? string.Empty : (value.Length < 18 ? value : value.Substring(0, 18));
        Stamp();
    }

    public byte n() => subType;

    public void o(byte value)
    {
        subType = value;
        Stamp();
    }

    protected override byte GetDefaultRecVersion() => 1;

    protected override bool SupportsRecVersion(int Version) => Version == 1;

    /// <summary>
    /// 24 fixed bytes: flags 1, name 18, subtype 1, two reference shorts 4.
    /// </summary>
    protected override int ByteBufferLength() => 24 + polygon.ByteBufferLength();

    /// <summary>
    /// An unset reference point (200) takes the first polygon point, in whole degrees.
    /// </summary>
    protected override void BuildByteBuffer(ref byte[] buffer)
    {
        if (buffer.Length < ByteBufferLength())
            return;
        // One unset coordinate replaces both. The cast truncates toward zero, e.g. 45.7 gives 45
        // and -93.2 gives -93.
        if ((refLat == 200 || refLon == 200) && polygon.GetPointCount() > 0)
        {
            refLat = (short)polygon.GetPoint(0).GetLatitude();
            refLon = (short)polygon.GetPoint(0).GetLongitude();
        }
        buffer[0] = flags;
        byte[] text = TextEncodings.Default.GetBytes(name);
        Array.Copy(text, 0, buffer, 1, Math.Min(18, text.Length));
        buffer[19] = subType;
        BitConverter.GetBytes(refLat).CopyTo(buffer, 20);
        BitConverter.GetBytes(refLon).CopyTo(buffer, 22);
        polygon.WriteBuffer(buffer, refLat, refLon, 24);
    }
}
