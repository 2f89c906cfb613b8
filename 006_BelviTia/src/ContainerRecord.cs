using BelviTia;
using System.IO;

/// <summary>
/// ContainerSetup record; its body layout is not known from this source and is kept as read (OpaqueRecord).
/// </summary>
internal class ContainerRecord : OpaqueRecord
{
    public ContainerRecord()
    {
    }

    public ContainerRecord(string id, string name) : base(id, name, V2RecTypes.ContainerSetup)
    {
    }

    public ContainerRecord(RecordHeader ted, BinaryReader br) : base(ted, br)
    {
    }

    public override V2Record Duplicate()
    {
        ContainerRecord r = new ContainerRecord();
        V2Record t = this;
        r.Copy(ref t);
        return r;
    }
}
