using System;
using BelviTia;

/// <summary>
/// An obstacle of a card as its readers see it, over its obstacle record (the same fields that
/// SetupObstacle writes); its datum is the path datum that carries the obstacle's id.
/// </summary>
internal class ObstacleSource : ICNHV2Obstacle
{
    protected ObstacleNative Native;
    protected FieldRecord ParentField;
    protected PolygonNative Polygon;
    protected PropertyBag Properties = new PropertyBag();

    public ObstacleSource(ObstacleNative native, FieldRecord field)
    {
        Native = native;
        ParentField = field;
    }

    public ObstacleNative c()
    {
        return Native;
    }

    public ICNHV2PropertyColl AdditionalProperties => Properties;

    public DateTime DateCreated => Native.GetTimestamp();

    public string Name => Native.l();

    public CNHV2BoundaryObstacleType ObstacleSubType => (CNHV2BoundaryObstacleType)Native.n();

    public CNHV2ObstacleType ObstacleType => Native.e() ? CNHV2ObstacleType.CNHV2ObstacleTypeWarning : CNHV2ObstacleType.CNHV2ObstacleTypeObstacle;

    public ICNHV2SpatialPolygon SpatialPolygon
    {
        get
        {
            if (Polygon == null)
            {
                Polygon = new PolygonNative();
                Polygon.a(Native.i(), Native.g() ? CNHV2PolygonType.CNHV2PolygonTypePolygonOuter : CNHV2PolygonType.CNHV2PolygonTypePolyline, false);
            }
            return Polygon;
        }
    }

    public ICNHV2Datum Datum
    {
        get
        {
            DatumCollection2 datums = ParentField?.n?.e;
            ICNHV2Datum datum = null;
            double id = Native.GetId();
            datums?.TryGetByValue(ref id, ref datum);
            return datum;
        }
    }
}

/// <summary>
/// The obstacles of a field (its settings file), in file order.
/// </summary>
internal class ObstacleItem : DataCollectionBase<ICNHV2Obstacle>, ICNHV2ObstacleColl
{
    public ObstacleItem(ObstacleCollectionNative file, FieldRecord field)
    {
        int count = file.GetRecordCount();
        for (int i = 0; i < count; i++)
        {
            ObstacleNative obstacle = file.a(i);
            if (obstacle != null)
            {
                lo.Add(new ObstacleSource(obstacle, field));
            }
        }
    }
}
