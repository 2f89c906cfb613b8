using BelviTia;
using System.IO;

/// <summary>
/// CottonLoadSummary record; its body layout is not known from this source and is kept as read (OpaqueRecord).
/// </summary>
internal class CottonIndexSource : OpaqueRecord
{
    public CottonIndexSource()
    {
    }

    public CottonIndexSource(RecordHeader ted, BinaryReader br) : base(ted, br)
    {
    }

    public override V2Record Duplicate()
    {
        CottonIndexSource r = new CottonIndexSource();
        V2Record t = this;
        r.Copy(ref t);
        return r;
    }
}
