using BelviTia;
using System.IO;

/// <summary>
/// VarietyZoneRaster record; its body layout is not known from this source and is kept as read (OpaqueRecord).
/// </summary>
internal class VarietyZoneRasterRecord : OpaqueRecord
{
    public VarietyZoneRasterRecord()
    {
    }

    public VarietyZoneRasterRecord(RecordHeader ted, BinaryReader br) : base(ted, br)
    {
    }

    public override V2Record Duplicate()
    {
        VarietyZoneRasterRecord r = new VarietyZoneRasterRecord();
        V2Record t = this;
        r.Copy(ref t);
        return r;
    }
}
