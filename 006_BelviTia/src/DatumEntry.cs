using System;
using BelviTia;

/// <summary>
/// A datum as the setup side writes it, over one entry of a vehicle datum record. b_ is the string
/// id of the swath and c the id of the obstacle it belongs to.
/// </summary>
internal class DatumEntry : ICNHV2SetupDatum
{
    protected ReferenceDateRecord Native;

    public string b_ = string.Empty;

    public double c;

    public DatumEntry(ReferenceDateRecord native)
    {
        Native = native;
    }

    public ReferenceDateRecord b()
    {
        return Native;
    }

    public double EPSG
    {
        get { return Native.GetVersion(); }
        set { Native.SetVersion(value); }
    }

    public DateTime ReferenceDate
    {
        get { return Native.GetDate(); }
        set { Native.SetDate(value); }
    }

    public CNHV2ReferenceDateType ReferenceDateType
    {
        get { return (CNHV2ReferenceDateType)Native.GetDateType(); }
        set { Native.SetDateType(value); }
    }

    public bool IsRecorded
    {
        get { return Native.GetFlag() >= 1; }
        set { Native.SetFlag(value); }
    }
}
