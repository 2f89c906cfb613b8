using BelviTia;
using System.IO;

/// <summary>
/// RefillEvent record; its body layout is not known from this source and is kept as read (OpaqueRecord).
/// </summary>
internal class RefillEventRecord : OpaqueRecord
{
    public RefillEventRecord()
    {
    }

    public RefillEventRecord(RecordHeader ted, BinaryReader br) : base(ted, br)
    {
    }

    public override V2Record Duplicate()
    {
        RefillEventRecord r = new RefillEventRecord();
        V2Record t = this;
        r.Copy(ref t);
        return r;
    }
}
