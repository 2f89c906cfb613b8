/*
 * A single point stored as one Coordinate, with distance helpers, an inclusion test against an
 * extent, and a zero-size extent of its own.
 */
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.GIS;
using Coordinate = RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.GIS.Coordinate;

namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Geometry
{
    //this class is mainly used to group things related to a point object
    //such as the multiple points in lines, polygons, circles
    public class MyPoint : GeometryObject
    {
        private Coordinate _coordinate;

        public MyPoint()
        {
        }

        public MyPoint(double x, double y)
        {
            _coordinate = new Coordinate(x, y);
        }

        public double X
        {
            get
            {
                return _coordinate.X;
            }
            // Each setter builds a new Coordinate that keeps the other component.
            set
            {
                _coordinate = new Coordinate(value, Y);
            }
        }

        public double Y
        {
            get
            {
                return _coordinate.Y;
            }
            set
            {
                _coordinate = new Coordinate(X, value);
            }
        }

        /// <summary>
        /// Returns the vector from this point to pt2, that is, pt2 minus this point.
        /// </summary>
        public MyPoint DifPoint(MyPoint pt2)
        {
            return new MyPoint(pt2.X - X, pt2.Y - Y);
        }

        /// <summary>
        /// Length of the point taken as a vector from the origin. Distance(pt2) applies it to the
        /// difference, so the distance from (0,0) to (3,4) is 5.
        /// </summary>
        public double Distance()
        {
            return System.Math.Sqrt(X * X + Y * Y);
        }

        public double Distance(MyPoint pt2)
        {
            return DifPoint(pt2).Distance();
        }

        /// <summary>
        /// A null extent counts as containing the point; otherwise all four bounds are inclusive.
        /// </summary>
        public bool IsInside(GisExtent? rect)
        {

            if (rect == null)
            {
                return true;
            }
            return _coordinate.X >= rect.Value.XMin && _coordinate.X <= rect.Value.XMax && _coordinate.Y >= rect.Value.YMin && _coordinate.Y <= rect.Value.YMax;     

        }

        protected override void CalculateExtent()
        {
            GisExtent extent = new GisExtent();
            extent.XMin = X;
            extent.XMax = X;
            extent.YMin = Y;
            extent.YMax = Y;
            BoundingBox = extent;
        }

        /// <summary>
        /// A single point has nothing to remove, so it reports zero.
        /// </summary>
        public override int Simplify(double tolerance)
        {
            return 0;
        }

        public override void Smooth(PolyLineSmoother smoother)
        {
        }
    }
}
