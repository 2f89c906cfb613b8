using BelviTia;

/// <summary>
/// The points of a polygon (guidance line, obstacle or boundary), in polygon order. When bound,
/// new points are added to the polygon itself.
/// </summary>
internal class SpatialPointCollection : DataCollectionBase<ICNHV2SpatialPoint>, ICNHV2SpatialPointColl
{
    protected PolygonSpatial Polygon;

    public void a(PolygonSpatial polygon, bool bind)
    {
        lo.Clear();
        Polygon = bind ? polygon : null;
        if (polygon == null)
        {
            return;
        }
        for (int i = 0; i < polygon.GetPointCount(); i++)
        {
            lo.Add(new SpatialPoint(polygon.GetPoint(i)));
        }
    }

    /// <summary>
    /// A polygon that is full (or an unbound collection) gives no point: point is null.
    /// </summary>
    public void NewPoint(double latitude, double longitude, out ICNHV2SpatialPoint point)
    {
        point = null;
        PointSpatial added = new PointSpatial(latitude, longitude);
        if (Polygon == null || !Polygon.AddPoint(added))
        {
            return;
        }
        point = new SpatialPoint(added);
        lo.Add(point);
    }
}
