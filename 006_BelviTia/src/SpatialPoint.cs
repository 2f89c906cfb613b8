using BelviTia;

/// <summary>
/// A point of a polygon as the callers see it; reads and writes go to the polygon's point.
/// </summary>
internal class SpatialPoint : ICNHV2SpatialPoint
{
    protected PointSpatial Point;

    public SpatialPoint(PointSpatial point)
    {
        Point = point;
    }

    public double Latitude
    {
        get { return Point.GetLatitude(); }
        set { Point.SetLatitude(value); }
    }

    public double Longitude
    {
        get { return Point.GetLongitude(); }
        set { Point.SetLongitude(value); }
    }
}
