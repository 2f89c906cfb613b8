using BelviTia;

/// <summary>
/// A polygon (obstacle, boundary) as the callers see it: its type and its points.
/// </summary>
internal class PolygonNative : ICNHV2SpatialPolygon
{
    protected CNHV2PolygonType PolygonType = CNHV2PolygonType.CNHV2PolygonTypeUndefined;
    protected SpatialPointCollection Points = new SpatialPointCollection();

    public void a(PolygonSpatial polygon, CNHV2PolygonType type, bool bind)
    {
        PolygonType = type;
        Points.a(polygon, bind);
    }

    public CNHV2PolygonType Type => PolygonType;

    public ICNHV2SpatialPointColl SpatialPointCollection => Points;
}
