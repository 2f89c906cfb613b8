using BelviTia;
using System.IO;

/// <summary>
/// HarvestLoadLog record, kept as read (OpaqueRecord). Body layout chosen here (the source names only the
/// members): offset 0 mass flow b, then the constituents d(i) (moisture, protein …), 4-byte
/// floats to the end of the body.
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

    public double b() => F32(0);

    public double d(int index) => F32(4 + 4 * index);
}
