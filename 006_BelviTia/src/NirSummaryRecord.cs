using BelviTia;
using System.IO;

/// <summary>
/// NIRConstituentSummary record; its body layout is not known from this source and is kept as read (OpaqueRecord).
/// </summary>
internal class NirSummaryRecord : OpaqueRecord
{
    public NirSummaryRecord()
    {
    }

    public NirSummaryRecord(RecordHeader ted, BinaryReader br) : base(ted, br)
    {
    }

    public override V2Record Duplicate()
    {
        NirSummaryRecord r = new NirSummaryRecord();
        V2Record t = this;
        r.Copy(ref t);
        return r;
    }
}
