using BelviTia;
using System.IO;

/// <summary>
/// OperatorSetup record; its body layout is not known from this source and is kept as read (OpaqueRecord).
/// </summary>
internal class OperatorSetupRecord : OpaqueRecord
{
    public OperatorSetupRecord()
    {
    }

    public OperatorSetupRecord(string id, string name) : base(id, name, V2RecTypes.OperatorSetup)
    {
    }

    public OperatorSetupRecord(RecordHeader ted, BinaryReader br) : base(ted, br)
    {
    }

    public override V2Record Duplicate()
    {
        OperatorSetupRecord r = new OperatorSetupRecord();
        V2Record t = this;
        r.Copy(ref t);
        return r;
    }
}
