using BelviTia;
using System.IO;

/// <summary>
/// TransportLog record; its body layout is not known from this source and is kept as read (OpaqueRecord).
/// </summary>
internal class TransportEvent : OpaqueRecord
{
    public TransportEvent()
    {
    }

    public TransportEvent(RecordHeader ted, BinaryReader br) : base(ted, br)
    {
    }

    public override V2Record Duplicate()
    {
        TransportEvent r = new TransportEvent();
        V2Record t = this;
        r.Copy(ref t);
        return r;
    }
}
