using BelviTia;
using System.IO;

/// <summary>
/// CottonLoadSummary record, kept as read (OpaqueRecord). Body layout chosen here (the source names only the
/// members): offset 0 monitor serial number a (uint); 4-byte floats: 4 bale weight f, 8 linter
/// g, 12 load mass m, 16 yield n.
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

    public uint a() => U32(0);

    public double f() => F32(4);

    public double g() => F32(8);

    public double m() => F32(12);

    public double n() => F32(16);
}
