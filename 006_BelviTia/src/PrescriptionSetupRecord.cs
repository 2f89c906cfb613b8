using BelviTia;
using System.IO;

/// <summary>
/// PrescriptionSetup record; its body layout is not known from this source and is kept as read (OpaqueRecord).
/// </summary>
internal class PrescriptionSetupRecord : OpaqueRecord
{
    public PrescriptionSetupRecord()
    {
    }

    public PrescriptionSetupRecord(RecordHeader ted, BinaryReader br) : base(ted, br)
    {
    }

    public override V2Record Duplicate()
    {
        PrescriptionSetupRecord r = new PrescriptionSetupRecord();
        V2Record t = this;
        r.Copy(ref t);
        return r;
    }
}
