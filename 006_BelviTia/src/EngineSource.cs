using BelviTia;
using System.IO;

/// <summary>
/// ExtendedTripLog record; its body layout is not known from this source and is kept as read (OpaqueRecord).
/// </summary>
internal class EngineSource : OpaqueRecord
{
    public EngineSource()
    {
    }

    public EngineSource(RecordHeader ted, BinaryReader br) : base(ted, br)
    {
    }

    public override V2Record Duplicate()
    {
        EngineSource r = new EngineSource();
        V2Record t = this;
        r.Copy(ref t);
        return r;
    }
}
