using BelviTia;
using System.IO;

/// <summary>
/// TripSample record; its body layout is not known from this source and is kept as read (OpaqueRecord).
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
}
