using BelviTia;
using System.IO;

/// <summary>
/// TripSetup record; its body layout is not known from this source and is kept as read (OpaqueRecord).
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
}
