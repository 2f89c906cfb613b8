using BelviTia;
using System.IO;

/// <summary>
/// CottonLoadLog record, kept as read (OpaqueRecord). Body layout chosen here (the source names only the
/// members): offset 0 the sample's share of its load (4-byte float).
/// </summary>
internal class CottonSample : OpaqueRecord
{
    public CottonSample()
    {
    }

    public CottonSample(RecordHeader ted, BinaryReader br) : base(ted, br)
    {
    }

    public override V2Record Duplicate()
    {
        CottonSample r = new CottonSample();
        V2Record t = this;
        r.Copy(ref t);
        return r;
    }

    /// <summary>The sample's cotton mass: its share of the load times the load mass of the summary.</summary>
    public double h(CottonIndexSource load)
    {
        return load == null ? 0d : F32(0) * load.m();
    }
}
