using BelviTia;
using System.IO;

/// <summary>
/// ExtendedTripSetup record; its body layout is not known from this source and is kept as read (OpaqueRecord).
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
}
