using BelviTia;
using System.IO;

/// <summary>
/// HarvestLoadSummary record, kept as read (OpaqueRecord). Body layout chosen here (the source names only the
/// members): offset 0 monitor serial number a (uint), 4 yield n, 8 user yield i, 12 standard
/// moisture (%), 16 time delay k (uint), 20 constituent count j (uint), 24 SUID l (8 ASCII), 32 name m
/// (18 bytes), 50 the constituents j(i), 13 bytes each (SensorReading); floats are 4-byte.
/// </summary>
internal class FlowSource : OpaqueRecord
{
    public FlowSource()
    {
    }

    public FlowSource(RecordHeader ted, BinaryReader br) : base(ted, br)
    {
    }

    public override V2Record Duplicate()
    {
        FlowSource r = new FlowSource();
        V2Record t = this;
        r.Copy(ref t);
        return r;
    }

    public uint a() => U32(0);

    public double n() => F32(4);

    public double i() => F32(8);

    public int k() => (int)U32(16);

    public int j() => (int)U32(20);

    /// <summary>Constituent i of the load (moisture, protein, oil, starch …).</summary>
    public SensorReading j(int index)
    {
        SensorReading reading = new SensorReading();
        int offset = 50 + index * reading.GetSize();
        if (body.Length >= offset + reading.GetSize())
        {
            reading.Read(new BinaryReader(new MemoryStream(body, offset, reading.GetSize())));
        }
        return reading;
    }

    public string l() => Code(24);

    public string m() => Name18(32);

    /// <summary>
    /// The crop flow at the load's standard moisture: a wet mass flow at the given moisture (%) is
    /// brought to the standard moisture, e.g. 10 at 20 % with a standard of 15 % gives 10 * 80 / 85.
    /// </summary>
    public double o(double massFlow, double moisture)
    {
        double standard = F32(12);
        if (standard >= 100)
        {
            return massFlow;
        }
        return massFlow * (100 - moisture) / (100 - standard);
    }
}
