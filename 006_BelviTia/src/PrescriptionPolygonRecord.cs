using BelviTia;
using System.IO;

/// <summary>
/// PrescriptionPolygons record; its body layout is not known from this source and is kept as read (OpaqueRecord).
/// </summary>
internal class PrescriptionPolygonRecord : OpaqueRecord
{
    public PrescriptionPolygonRecord()
    {
    }

    public PrescriptionPolygonRecord(RecordHeader ted, BinaryReader br) : base(ted, br)
    {
    }

    public override V2Record Duplicate()
    {
        PrescriptionPolygonRecord r = new PrescriptionPolygonRecord();
        V2Record t = this;
        r.Copy(ref t);
        return r;
    }
}
