using BelviTia;
using System.IO;

/// <summary>
/// Swath vehicle datum: the same layout as the boundary vehicle datum, under its own record type.
/// </summary>
class SwathVehicleDatumRecord : BoundaryVehicleDatumRecord
{
    public SwathVehicleDatumRecord(RecordHeader ted, BinaryReader br) : base(ted, br)
    {
    }

    public SwathVehicleDatumRecord(uint portableKey, string Name) : base(portableKey, Name)
    {
        this.header.RecType = (byte)V2RecTypes.SwathVehicleDatum;
    }

    public SwathVehicleDatumRecord()
    {
    }

    public override V2Record Duplicate()
    {
        SwathVehicleDatumRecord r = new SwathVehicleDatumRecord();
        V2Record t = this;
        r.Copy(ref t);
        return r;
    }
}
