using BelviTia;
using System.IO;

/// <summary>
/// ExtendedTripSetup record, kept as read (OpaqueRecord). Body layout chosen here (the source names only the
/// members): offset 0 a 4-byte mask whose bits 0 … 25 say whether the trip logs engine
/// reading a … z (EngineSource b … aa); 4 engine hours aa and 8 elevator hours ab, 4-byte floats.
/// </summary>
internal class ExtendedSummary : OpaqueRecord
{
    public ExtendedSummary()
    {
    }

    public ExtendedSummary(RecordHeader ted, BinaryReader br) : base(ted, br)
    {
    }

    public override V2Record Duplicate()
    {
        ExtendedSummary r = new ExtendedSummary();
        V2Record t = this;
        r.Copy(ref t);
        return r;
    }

    public bool a() => (U32(0) & (1u << 0)) != 0;

    public bool b() => (U32(0) & (1u << 1)) != 0;

    public bool c() => (U32(0) & (1u << 2)) != 0;

    public bool d() => (U32(0) & (1u << 3)) != 0;

    public bool e() => (U32(0) & (1u << 4)) != 0;

    public bool f() => (U32(0) & (1u << 5)) != 0;

    public bool g() => (U32(0) & (1u << 6)) != 0;

    public bool h() => (U32(0) & (1u << 7)) != 0;

    public bool i() => (U32(0) & (1u << 8)) != 0;

    public bool j() => (U32(0) & (1u << 9)) != 0;

    public bool k() => (U32(0) & (1u << 10)) != 0;

    public bool l() => (U32(0) & (1u << 11)) != 0;

    public bool m() => (U32(0) & (1u << 12)) != 0;

    public bool n() => (U32(0) & (1u << 13)) != 0;

    public bool o() => (U32(0) & (1u << 14)) != 0;

    public bool p() => (U32(0) & (1u << 15)) != 0;

    public bool q() => (U32(0) & (1u << 16)) != 0;

    public bool r() => (U32(0) & (1u << 17)) != 0;

    public bool s() => (U32(0) & (1u << 18)) != 0;

    public bool t() => (U32(0) & (1u << 19)) != 0;

    public bool u() => (U32(0) & (1u << 20)) != 0;

    public bool v() => (U32(0) & (1u << 21)) != 0;

    public bool w() => (U32(0) & (1u << 22)) != 0;

    public bool x() => (U32(0) & (1u << 23)) != 0;

    public bool y() => (U32(0) & (1u << 24)) != 0;

    public bool z() => (U32(0) & (1u << 25)) != 0;

    public double aa() => F32(4);

    public double ab() => F32(8);
}
