using BelviTia;
using System.IO;

/// <summary>
/// PrescriptionRaster record; its body layout is not known from this source and is kept as read (OpaqueRecord).
/// </summary>
internal class PrescriptionRasterRecord : OpaqueRecord
{
    public PrescriptionRasterRecord()
    {
    }

    public PrescriptionRasterRecord(RecordHeader ted, BinaryReader br) : base(ted, br)
    {
    }

    public override V2Record Duplicate()
    {
        PrescriptionRasterRecord r = new PrescriptionRasterRecord();
        V2Record t = this;
        r.Copy(ref t);
        return r;
    }
}
