using BelviTia;
using System.IO;

/// <summary>
/// TripSample record, kept as read (OpaqueRecord). Body layout chosen here (the source names only the
/// members): 4-byte floats: 0 fuel used a, 4 fuel economy b, 8 engine power c, 12 engine load d,
/// 16 PTO load e, 20 transmission load f, 24 slip g.
/// </summary>
internal class FuelSource : OpaqueRecord
{
    public FuelSource()
    {
    }

    public FuelSource(RecordHeader ted, BinaryReader br) : base(ted, br)
    {
    }

    public override V2Record Duplicate()
    {
        FuelSource r = new FuelSource();
        V2Record t = this;
        r.Copy(ref t);
        return r;
    }

    public double a() => F32(0);

    public double b() => F32(4);

    public double c() => F32(8);

    public double d() => F32(12);

    public double e() => F32(16);

    public double f() => F32(20);

    public double g() => F32(24);
}
