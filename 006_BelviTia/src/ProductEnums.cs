using BelviTia;
using System.IO;

/// <summary>
/// ProductSetup record; its body layout is not known from this source and is kept as read (OpaqueRecord).
/// </summary>
internal class ProductEnums : OpaqueRecord
{
    public ProductEnums()
    {
    }

    public ProductEnums(RecordHeader ted, BinaryReader br) : base(ted, br)
    {
    }

    public override V2Record Duplicate()
    {
        ProductEnums r = new ProductEnums();
        V2Record t = this;
        r.Copy(ref t);
        return r;
    }
}
