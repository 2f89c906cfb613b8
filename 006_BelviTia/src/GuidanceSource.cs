using System;
using BelviTia;

/// <summary>
/// A guidance swath of a card as its readers see it, over its swath record; its datum is the one
/// of the field's map datums that carries the swath's id.
/// </summary>
internal class GuidanceSource : ICNHV2Guidance
{
    protected GuidanceNative Native;
    protected FieldRecord ParentField;
    protected SpatialPointCollection Points;

    public GuidanceSource(GuidanceNative native, FieldRecord field)
    {
        Native = native;
        ParentField = field;
    }

    public GuidanceNative c()
    {
        return Native;
    }

    public string Name => Native.SwathName();

    public string SUID => Native.GetIdString();

    public CNHV2SwathType SwathType => (CNHV2SwathType)Native.SwathType();

    public CNHV2DGPSType DGPSType => (CNHV2DGPSType)Native.DGPSType();

    public double RemarkDistance => Native.RemarkDistance();

    public ICNHV2SpatialPointColl SpatialPointCollection
    {
        get
        {
            if (Points == null)
            {
                Points = new SpatialPointCollection();
                Points.a(Native.Points(), false);
            }
            return Points;
        }
    }

    public DateTime DateCreated => Native.GetTimestamp();

    public DateTime DateModified => Native.ModifedTime();

    public double Heading => Native.Heading();

    public double CircleRadius => Native.CircleRadius();

    public double SwathWidth => Native.SwathWidth();

    public int NumberOfHeadlands => Native.NumHeadlands();

    public string SwathGroup => Native.SwathGroup();

    public int SwathNumber => Native.SwathNumber();

    public CNHV2MapTransformationType MapTransformationType => (CNHV2MapTransformationType)Native.MapTransformationType();

    public ICNHV2Datum Datum => ParentField?.m?.e.Count > 0 ? ParentField.m.e.Entry(0) : null;
}

/// <summary>
/// The guidance swaths of a field, found by SUID.
/// </summary>
internal class GuidanceList : DataCollectionBase<ICNHV2Guidance>, ICNHV2GuidanceColl
{
    public bool IsGuidanceInColl(ref string SUID, ref ICNHV2Guidance foundObj)
    {
        foreach (ICNHV2Guidance guidance in lo)
        {
            if (guidance.SUID == SUID)
            {
                foundObj = guidance;
                return true;
            }
        }
        return false;
    }
}
