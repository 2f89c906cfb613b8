using BelviTia;
using System.IO;

/// <summary>
/// Obstacle vehicle datum: the same layout as the boundary vehicle datum, under its own record type.
/// </summary>
class ObstacleVehicleDatumRecord : BoundaryVehicleDatumRecord
{
    public ObstacleVehicleDatumRecord(RecordHeader ted, BinaryReader br) : base(ted, br)
    {
    }

    public ObstacleVehicleDatumRecord(uint portableKey, string Name) : base(portableKey, Name)
    {
        this.header.RecType = (byte)V2RecTypes.ObstacleVehicleDatum;
    }

    public ObstacleVehicleDatumRecord()
    {
    }

    public override V2Record Duplicate()
    {
        ObstacleVehicleDatumRecord r = new ObstacleVehicleDatumRecord();
        V2Record t = this;
        r.Copy(ref t);
        return r;
    }
}
