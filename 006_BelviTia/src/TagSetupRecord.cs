using BelviTia;
using System.IO;

/// <summary>
/// TagSetup record; its body layout is not known from this source and is kept as read (OpaqueRecord).
/// </summary>
internal class TagSetupRecord : OpaqueRecord
{
    public TagSetupRecord()
    {
    }

    public TagSetupRecord(string id, string name) : base(id, name, V2RecTypes.TagSetup)
    {
    }

    public TagSetupRecord(RecordHeader ted, BinaryReader br) : base(ted, br)
    {
    }

    public override V2Record Duplicate()
    {
        TagSetupRecord r = new TagSetupRecord();
        V2Record t = this;
        r.Copy(ref t);
        return r;
    }
}
