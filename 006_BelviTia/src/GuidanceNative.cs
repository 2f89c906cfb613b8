using BelviTia;
using System;

/// <summary>
/// Base of the guidance (swath) setup records: the stored fields shared by the single and the
/// multi-swath record and the accessors each of them implements over those fields. The nested
/// enums hold the stored byte values and mirror the public CNHV2SwathType, CNHV2DGPSType and
/// CNHV2MapTransformationType, which are cast to and from them.
/// </summary>
internal abstract class GuidanceNative : V2Record
{
    /// <summary>
    /// The numbers are the stored bytes, cast to and from CNHV2SwathType, so renumbering changes
    /// the meaning of every record already written.
    /// </summary>
    public enum V2_SwathType : byte
    {
        Line = 0,
        Curve = 1,
        Pivot = 2,
        Spiral = 3,
        Heading = 4,
        PivotMultiPoint = 5,
        PivotByValues = 6,
        FieldSwath = 7,
        MultiSwath = 8,
        MultiSwathPlus = 9,
        Undefined = 10
    }

    /// <summary>
    /// These are stored bytes with gaps: nothing from 7 to 14, and Undefined is 255. A cast from
    /// any other byte still succeeds but gives an unnamed value.
    /// </summary>
    public enum V2_DGPSType : byte
    {
        RTK = 0,
        CenterPointRT = 1,
        Omnistar = 2,
        RangePointRTX = 3,
        WAAS = 4,
        Autonomous = 5,
        Beacon = 6,
        Desktop = 15,
        Undefined = 255
    }

    /// <summary>
    /// With no explicit values the members count from 0 in declared order, so inserting or
    /// reordering changes the numbers cast to and from CNHV2MapTransformationType.
    /// </summary>
    public enum V2_MapTransformationType : byte
    {
        IXRAREX,
        Trimble,
        Welvelia
    }

    // Stored fields, named as the records read and write them.
    protected byte p;
    protected string q = string.Empty;
    protected string tq = string.Empty;
    protected byte tr;
    protected CompactTimestamp w = new CompactTimestamp();
    protected CompactTimestamp x = new CompactTimestamp();
    protected byte ts;
    protected int d;
    protected uint r;
    protected uint s;
    protected uint t;
    protected ushort u;
    protected byte m;
    protected byte y;
    protected short v;
    protected short e;
    protected short f;
    protected PolygonSpatial g;
    protected short h;
    protected byte[] i = new byte[5];
    protected short j;
    protected byte[] k = new byte[5];
    protected byte l;
    /// <summary>
    /// Matches the 32-byte block SwathSetup reads. On write it is padded or cut to 32 whatever its
    /// length.
    /// </summary>
    protected byte[] n = new byte[32];
    protected byte[] o = new byte[46];
    protected ushort z;
    protected V2_MapTransformationType ac;
    protected byte[] ad;
    protected int ae;

    /// <summary>
    /// Each value has a getter and a setter overload of the same name. Implementations convert
    /// between the stored integer units and the doubles used here.
    /// </summary>
    public abstract string SwathName();
    public abstract void SwathName(string value);
    public abstract V2_SwathType SwathType();
    public abstract void SwathType(V2_SwathType value);
    public abstract V2_DGPSType DGPSType();
    public abstract void DGPSType(V2_DGPSType value);
    public abstract double RemarkDistance();
    public abstract void RemarkDistance(double value);
    public abstract double ReferenceLatitude();
    public abstract void ReferenceLatitude(double value);
    public abstract double ReferenceLongitude();
    public abstract void ReferenceLongitude(double value);
    public abstract PolygonSpatial Points();
    public abstract void Points(PolygonSpatial value);
    public abstract DateTime ModifedTime();
    public abstract void ModifedTime(DateTime value);
    public abstract DateTime CreatedTime();
    public abstract void CreatedTime(DateTime value);
    public abstract double Heading();
    public abstract void Heading(double value);
    public abstract double CircleRadius();
    public abstract void CircleRadius(double value);
    public abstract double SwathWidth();
    public abstract void SwathWidth(double value);
    public abstract double MinTurningRadius();
    public abstract void MinTurningRadius(double value);
    public abstract int NumHeadlands();
    public abstract void NumHeadlands(int value);
    public abstract int NumSkippedSwaths();
    public abstract void NumSkippedSwaths(int value);
    public abstract int LastSkippedSwathNum();
    public abstract void LastSkippedSwathNum(int value);
    public abstract string SwathGroup();
    public abstract void SwathGroup(string value);
    public abstract int SwathNumber();
    public abstract void SwathNumber(int value);
    public abstract V2_MapTransformationType MapTransformationType();
    public abstract void MapTransformationType(V2_MapTransformationType value);
}
