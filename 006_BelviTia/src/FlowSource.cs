using BelviTia;
using System.IO;

/// <summary>
/// HarvestLoadSummary record; its body layout is not known from this source and is kept as read (OpaqueRecord).
/// </summary>
internal class FlowSource : OpaqueRecord
{
    public FlowSource()
    {
    }

    public FlowSource(RecordHeader ted, BinaryReader br) : base(ted, br)
    {
    }

    public override V2Record Duplicate()
    {
        FlowSource r = new FlowSource();
        V2Record t = this;
        r.Copy(ref t);
        return r;
    }
}
