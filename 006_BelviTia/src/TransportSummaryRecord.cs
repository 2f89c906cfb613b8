using BelviTia;
using System.IO;

/// <summary>
/// TransportSummary record; its body layout is not known from this source and is kept as read (OpaqueRecord).
/// </summary>
internal class TransportSummaryRecord : OpaqueRecord
{
    public TransportSummaryRecord()
    {
    }

    public TransportSummaryRecord(RecordHeader ted, BinaryReader br) : base(ted, br)
    {
    }

    public override V2Record Duplicate()
    {
        TransportSummaryRecord r = new TransportSummaryRecord();
        V2Record t = this;
        r.Copy(ref t);
        return r;
    }
}
