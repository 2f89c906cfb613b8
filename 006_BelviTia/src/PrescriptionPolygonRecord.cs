using BelviTia;
using System;
using System.IO;

/// <summary>
/// One polygon of a grid prescription: its rate (double), the reference point in whole degrees
/// (two shorts) and the boundary polygon relative to it.
/// </summary>
internal class PrescriptionPolygonRecord : V2Record
{
    protected double rate;
    protected short refLat;
    protected short refLon;
    protected PolygonSpatial boundary;

    /// <summary>
    /// An unsupported version is skipped by its length so the stream stays on the next record. The
    /// fields keep their defaults and boundary stays null.
    /// </summary>
    public PrescriptionPolygonRecord(RecordHeader ted, BinaryReader br)
    {
        header = ted;
        idType = V2IDTypes.IDAsUint32;
        if (!SupportsRecVersion(ted.RecVersion))
        {
            br.BaseStream.Seek(ted.RecLength, SeekOrigin.Current);
            return;
        }
        rate = br.ReadDouble();
        refLat = br.ReadInt16();
        refLon = br.ReadInt16();
        // Boundary points are relative to the whole-degree reference point read just before.
        boundary = new PolygonSpatial(br, refLat, refLon);
    }

    public PrescriptionPolygonRecord(uint portableKey, string Name)
    {
        InitFromUint(portableKey, Name, V2RecTypes.PrescriptionPolygons);
        idType = V2IDTypes.IDAsUint32;
        // A new grid polygon starts as an external boundary with no direction set.
        boundary = new PolygonSpatial(V2_PolygonDirection.V2_DirectionUndefined, V2_PolygonType.V2_External);
        // 200 marks the reference point as unset until BuildByteBuffer takes the first point.
        refLat = 200;
        refLon = 200;
    }

    protected PrescriptionPolygonRecord()
    {
    }

    public override V2Record Duplicate()
    {
        PrescriptionPolygonRecord r = new PrescriptionPolygonRecord();
        V2Record t = this;
        r.Copy(ref t);
        return r;
    }

    public override void Copy(ref V2Record rRecIn)
    {
        base.Copy(ref rRecIn);
        PrescriptionPolygonRecord other = (PrescriptionPolygonRecord)rRecIn;
        rate = other.rate;
        refLat = other.refLat;
        refLon = other.refLon;
        boundary = (PolygonSpatial)other.boundary.Duplicate();
    }

    public PolygonSpatial GetBoundary() => boundary;

    public double GetRate() => rate;

    public void SetRate(double value)
    {
        rate = value;
        Stamp();
    }

    /// <summary>
    /// Places the stored points relative to a new origin (see PolygonSpatial.ApplyOrigin).
    /// </summary>
    public void ApplyOrigin(double x, double y)
    {
        boundary.ApplyOrigin(x, y);
    }

    protected override byte GetDefaultRecVersion() => 1;

    protected override bool SupportsRecVersion(int Version) => Version == 1;

    /// <summary>
    /// 12 fixed bytes (rate 8, two reference shorts 4), then the polygon.
    /// </summary>
    protected override int ByteBufferLength() => 12 + boundary.ByteBufferLength();

    /// <summary>
    /// An unset reference point (200) takes the first polygon point, in whole degrees.
    /// </summary>
    protected override void BuildByteBuffer(ref byte[] buffer)
    {
        if (buffer.Length < ByteBufferLength())
            return;
        // One unset coordinate replaces both, truncated toward zero: 45.7 gives 45, -93.2 gives
        // -93.
        if ((refLat == 200 || refLon == 200) && boundary.GetPointCount() > 0)
        {
            refLat = (short)boundary.GetPoint(0).GetLatitude();
            refLon = (short)boundary.GetPoint(0).GetLongitude();
        }
        BitConverter.GetBytes(rate).CopyTo(buffer, 0);
        BitConverter.GetBytes(refLat).CopyTo(buffer, 8);
        BitConverter.GetBytes(refLon).CopyTo(buffer, 10);
        boundary.WriteBuffer(buffer, refLat, refLon, 12);
    }
}
