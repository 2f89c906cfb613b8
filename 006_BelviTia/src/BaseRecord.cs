using BelviTia;
using System.IO;

/// <summary>
/// TripSetup record, kept as read (OpaqueRecord). Body layout chosen here (the source names only the
/// members): the 14 trip totals a … n (fuel used in work, out of work, roading, engine power,
/// engine/PTO/transmission load and slip percentages, separator and header time) as 4-byte floats at
/// offsets 0, 4, … 52.
/// </summary>
internal class BaseRecord : OpaqueRecord
{
    public BaseRecord()
    {
    }

    public BaseRecord(RecordHeader ted, BinaryReader br) : base(ted, br)
    {
    }

    public override V2Record Duplicate()
    {
        BaseRecord r = new BaseRecord();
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

    public double h() => F32(28);

    public double i() => F32(32);

    public double j() => F32(36);

    public double k() => F32(40);

    public double l() => F32(44);

    public double m() => F32(48);

    public double n() => F32(52);
}
