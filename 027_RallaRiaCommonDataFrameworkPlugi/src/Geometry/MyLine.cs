using System;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Exceptions;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.GIS;
using Coordinate = RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.GIS.Coordinate;
namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Geometry
{
    /// <summary>
    /// A two-point segment. Any null or NaN endpoint makes the line invalid, with both points null.
    /// </summary>
    public class MyLine : GeometryObject
    {
        private MyPoint _point1;
        private MyPoint _point2;

        /// <summary>
        /// Shared invalid line; IsValid returns false for it.
        /// </summary>
        public static MyLine NoLine = new MyLine(null, null);

        public MyLine(MyPoint point1, MyPoint point2)
        {
            if (point1 == null || point2 == null ||
                Double.IsNaN(point1.X) || Double.IsNaN(point1.Y) ||
                Double.IsNaN(point2.X) || Double.IsNaN(point2.Y))
            {
                _point1 = null;
                _point2 = null;
            }
            else
            {
                _point1 = point1;
                _point2 = point2;
            }
            
        }

        public MyPoint Point1
        {
            get
            {
                return _point1;
            }
        }

        public MyPoint Point2
        {
            get
            {
                return _point2;
            }
        }

        /// <summary>
        /// Intersection of the two segments, or a point with NaN coordinates when they miss. An
        /// invalid line also yields NaN, because only Point1 is checked and the constructor nulls
        /// both points together.
        /// </summary>
        public static MyPoint GetIntersection(MyLine line1, MyLine line2)
        {
            double xi = Double.NaN;
            double yi = Double.NaN;
            if (line1.Point1 != null && line2.Point1 != null)
            {
                double x1 = line1.Point1.X;
                double y1 = line1.Point1.Y;
                double x2 = line1.Point2.X;
                double y2 = line1.Point2.Y;
                double x3 = line2.Point1.X;
                double y3 = line2.Point1.Y;
                double x4 = line2.Point2.X;
                double y4 = line2.Point2.Y;

                // Find bounding box of line1
                double minX1 = System.Math.Min(x1, x2);
                double maxX1 = System.Math.Max(x1, x2);
                double minY1 = System.Math.Min(y1, y2);
                double maxY1 = System.Math.Max(y1, y2);

                // Find bounding box of line2
                double minX2 = System.Math.Min(x3, x4);
                double maxX2 = System.Math.Max(x3, x4);
                double minY2 = System.Math.Min(y3, y4);
                double maxY2 = System.Math.Max(y3, y4);

                double A1 = y2 - y1;
                double B1 = x1 - x2;
                double C1 = x2 * y1 - x1 * y2;
                double A2 = y4 - y3;
                double B2 = x3 - x4;
                double C2 = x4 * y3 - x3 * y4;

                // The infinite lines are solved by Cramer's rule. With parallel lines the
                // denominator is 0, which gives NaN or infinity; infinity then fails the box test.
                xi = (B1 * C2 - B2 * C1) / (A1 * B2 - A2 * B1);
                yi = (C1 * A2 - C2 * A1) / (A1 * B2 - A2 * B1);
                // A vertical or horizontal segment of a crossing holds that coordinate exactly; the
                // rounded quotient could fall just outside its zero-width box.
                if (A1 * B2 - A2 * B1 != 0)
                {
                    if (B1 == 0) xi = x1;
                    else if (B2 == 0) xi = x3;
                    if (A1 == 0) yi = y1;
                    else if (A2 == 0) yi = y3;
                }

                // Check if intersection is within bounding boxes             
                if (Double.IsNaN(xi) || xi < minX1 || xi > maxX1 || xi < minX2 || xi > maxX2 || 
                    Double.IsNaN(yi) || yi < minY1 || yi > maxY1 || yi < minY2 || yi > maxY2 )                
                {
                    xi = Double.NaN;
                    yi = Double.NaN;
                }
            }
            return new MyPoint(xi, yi);
        }

        public bool IsValid()
        {
            return _point1 != null && _point2 != null;
        }

        /// <summary>
        /// Return a negative value if the point is one side of the line;
        /// a positive value if the point is the other side of the line;
        /// or zero if the point is on the line.
        /// </summary>
        /// <param name="point">The point to return the semi-plain for.</param>
        /// <returns>A negative value if the point is of to the one side of the line, a
        ///          positive if otherwise, and a zero if the point is the line.</returns>
        public int GetSemiPlain(MyPoint point)
        {
            double x1 = point.X - _point1.X;
            double y1 = point.Y - _point1.Y;
            double x2 = point.X - _point2.X;
            double y2 = point.Y - _point2.Y;
            double z = ((x1 * y2) - (x2 * y1));
            if (z < -0.0005) return 1;
            if (z > 0.0005) return -1;
            return 0;
        }

        /// <summary>
        /// Parametric segment test, inclusive at both ends. A zero determinant means parallel or
        /// collinear segments, which are always reported as not intersecting, even when they
        /// overlap. Neither line may be invalid.
        /// </summary>
        public bool Intersects(MyLine line2)
        {
            double d = (Point2.X - Point1.X) * (line2.Point2.Y - line2.Point1.Y)
                       - (Point2.Y - Point1.Y) * (line2.Point2.X - line2.Point1.X);
            if (d == 0)
            {
                return false;
            }
            double n = ((line2.Point1.X - Point1.X) * (line2.Point2.Y - line2.Point1.Y)
                        - (line2.Point1.Y - Point1.Y) * (line2.Point2.X - line2.Point1.X)) / d;
            double m = ((Point2.Y - Point1.Y) * (line2.Point1.X - Point1.X)
                        - (Point2.X - Point1.X) * (line2.Point1.Y - Point1.Y)) / d;
            if (n < 0 || n > 1 || m < 0 || m > 1)
            {
                return false;
            }
            return true;

        }

        /// <summary>
        /// Determines if two line sements intersect. If the answer is yes, then
        /// the point of intersection and the relative distance of that point along
        /// each of the two lines are calculated.
        ///
        ///EX: 
        ///   If the line intersects 1/4 of the way down line 1 and 3/4 of the way down
        ///   line 2, relativeDistance1 will equal .25, relativeDistance2 will equal .75, 
        ///   and pt will equal the exact point of intersection.
        /// </summary>
        /// <param name="line2">line you are intersecting with</param>
        /// <param name="relativeDistance1">Relative distance of the intersection along this line.</param>
        /// <param name="relativeDistance2">Relative distance of the intersection along line2.</param>
        /// <param name="point">The point where the lines intersect. Returns null if no intersection.</param>
        /// <returns>if the lines intersect</returns>
        public bool Intersects(MyLine line2, out double relativeDistance1, out double relativeDistance2, out MyPoint point)
        {
            relativeDistance1 = 0;
            relativeDistance2 = 0;
            point = null;
            double d = (Point2.X - Point1.X) * (line2.Point2.Y - line2.Point1.Y)
                       - (Point2.Y - Point1.Y) * (line2.Point2.X - line2.Point1.X);
            if (d == 0)
            {
                return false;
            }
            double n = ((line2.Point1.X - Point1.X) * (line2.Point2.Y - line2.Point1.Y)
                        - (line2.Point1.Y - Point1.Y) * (line2.Point2.X - line2.Point1.X)) / d;
            double m = ((Point2.Y - Point1.Y) * (line2.Point1.X - Point1.X)
                        - (Point2.X - Point1.X) * (line2.Point1.Y - Point1.Y)) / d;
            if (n < 0 || n > 1 || m < 0 || m > 1)
            {
                return false;
            }
            double pX = Point1.X + n * (Point2.X - Point1.X);
            double pY = Point1.Y + n * (Point2.Y - Point1.Y);
            point = new MyPoint(pX, pY);
            relativeDistance1 = Point1.Distance(point) / Point1.Distance(Point2);
            relativeDistance2 = line2.Point1.Distance(point) / line2.Point1.Distance(line2.Point2);
            return true;
        }

        public override int Simplify(double tolerance)
        {
            return 0;
        }

        public override void Smooth(PolyLineSmoother smoother)
        {
        }

        /// <summary>
        /// This throws on an invalid line because both points are null.
        /// </summary>
        protected override void CalculateExtent()
        {
            GisExtent extent = new GisExtent();
            extent.XMin = (this.Point1.X < this.Point2.X) ? this.Point1.X : this.Point2.X;
            extent.XMax = (this.Point1.X > this.Point2.X) ? this.Point1.X : this.Point2.X;
            extent.YMin = (this.Point1.Y < this.Point2.Y) ? this.Point1.Y : this.Point2.Y;
            extent.YMax = (this.Point1.Y > this.Point2.Y) ? this.Point1.Y : this.Point2.Y;
            BoundingBox = extent;
        }

        public void Dump()
        {
            if (_point1 != null)
            {
                System.Console.Write("Point1: ({0}, {1})", _point1.X, _point1.Y);
            }
            else
            {
                System.Console.Write("Point1 is undefined");
            }
            if (_point2 != null)
            {
                System.Console.Write(" Point2: ({0}, {1})", _point2.X, _point2.Y);
            }
            else
            {
                System.Console.Write("Point2 is undefined");
            }
        }
    }
}
