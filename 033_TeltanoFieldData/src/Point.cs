namespace Teltano.FieldData
{
    /// <summary>
    /// Coordinate: X/Y are easting/northing or longitude/latitude; Z is the elevation, null when the point is 2D.
    /// </summary>
    public class Point
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double? Z { get; set; }

        public Point() { }

        public Point(double x, double y)
        {
            X = x;
            Y = y;
        }

        public Point(double x, double y, double? z)
        {
            X = x;
            Y = y;
            Z = z;
        }
    }
}
