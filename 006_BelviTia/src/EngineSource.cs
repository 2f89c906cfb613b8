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

    protected ExtendedSummary summary;

    /// <summary>
    /// Ties this trip point to the extended trip setup it belongs to.
    /// </summary>
    public void Update(ref ExtendedSummary rec)
    {
        summary = rec;
    }

    public ExtendedSummary GetSummary() => summary;

    public override V2Record Duplicate()
    {
        EngineSource r = new EngineSource();
        V2Record t = this;
        r.Copy(ref t);
        return r;
    }
}
