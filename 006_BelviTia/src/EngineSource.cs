using BelviTia;
using System.IO;

/// <summary>
/// ExtendedTripLog record, kept as read (OpaqueRecord). Body layout chosen here (the source names only the
/// members): readings b … i as 4-byte floats at offsets 0 … 28; the out-of-range and
/// warning flags j … s as bits 0 … 9 of the 4-byte mask at 32; the settings and codes t … z as 4-byte
/// integers at 36 … 60 (u unsigned); aa a 4-byte float at 64.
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

    public double b() => F32(0);

    public double c() => F32(4);

    public double d() => F32(8);

    public double e() => F32(12);

    public double f() => F32(16);

    public double g() => F32(20);

    public double h() => F32(24);

    public double i() => F32(28);

    public bool j() => (U32(32) & (1u << 0)) != 0;

    public bool k() => (U32(32) & (1u << 1)) != 0;

    public bool l() => (U32(32) & (1u << 2)) != 0;

    public bool m() => (U32(32) & (1u << 3)) != 0;

    public bool n() => (U32(32) & (1u << 4)) != 0;

    public bool o() => (U32(32) & (1u << 5)) != 0;

    public bool p() => (U32(32) & (1u << 6)) != 0;

    public bool q() => (U32(32) & (1u << 7)) != 0;

    public bool r() => (U32(32) & (1u << 8)) != 0;

    public bool s() => (U32(32) & (1u << 9)) != 0;

    public int t() => (int)U32(36);

    public long u() => U32(40);

    public int v() => (int)U32(44);

    public int w() => (int)U32(48);

    public int x() => (int)U32(52);

    public int y() => (int)U32(56);

    public int z() => (int)U32(60);

    public double aa() => F32(64);
}
