using BelviTia;
using System.IO;

/// <summary>
/// TransportSetup record; its body layout is not known from this source and is kept as read (OpaqueRecord).
/// </summary>
internal class TransportSetupRecord : OpaqueRecord
{
    public TransportSetupRecord()
    {
    }

    public TransportSetupRecord(RecordHeader ted, BinaryReader br) : base(ted, br)
    {
    }

    public override V2Record Duplicate()
    {
        TransportSetupRecord r = new TransportSetupRecord();
        V2Record t = this;
        r.Copy(ref t);
        return r;
    }
}
