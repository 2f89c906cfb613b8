using BelviTia;
using System.IO;

/// <summary>
/// TaskSetup record; its body layout is not known from this source and is kept as read (OpaqueRecord).
/// </summary>
internal class FileHeader : OpaqueRecord
{
    public FileHeader()
    {
    }

    public FileHeader(RecordHeader ted, BinaryReader br) : base(ted, br)
    {
    }

    public override V2Record Duplicate()
    {
        FileHeader r = new FileHeader();
        V2Record t = this;
        r.Copy(ref t);
        return r;
    }
}
