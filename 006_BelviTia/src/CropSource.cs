using BelviTia;
using System.IO;

/// <summary>
/// HarvestLoadLog record; its body layout is not known from this source and is kept as read (OpaqueRecord).
/// </summary>
internal class CropSource : OpaqueRecord
{
    public CropSource()
    {
    }

    public CropSource(RecordHeader ted, BinaryReader br) : base(ted, br)
    {
    }

    public override V2Record Duplicate()
    {
        CropSource r = new CropSource();
        V2Record t = this;
        r.Copy(ref t);
        return r;
    }
}
