using BelviTia;
using System.IO;

/// <summary>
/// ObstaclePolygons record; its body layout is not known from this source and is kept as read (OpaqueRecord).
/// </summary>
internal class ObstacleNative : OpaqueRecord
{
    public ObstacleNative()
    {
    }

    public ObstacleNative(RecordHeader ted, BinaryReader br) : base(ted, br)
    {
    }

    public override V2Record Duplicate()
    {
        ObstacleNative r = new ObstacleNative();
        V2Record t = this;
        r.Copy(ref t);
        return r;
    }
}
