using BelviTia;
using System.IO;

/// <summary>
/// CottonLoadLog record; its body layout is not known from this source and is kept as read (OpaqueRecord).
/// </summary>
internal class CottonSample : OpaqueRecord
{
    public CottonSample()
    {
    }

    public CottonSample(RecordHeader ted, BinaryReader br) : base(ted, br)
    {
    }

    public override V2Record Duplicate()
    {
        CottonSample r = new CottonSample();
        V2Record t = this;
        r.Copy(ref t);
        return r;
    }
}
