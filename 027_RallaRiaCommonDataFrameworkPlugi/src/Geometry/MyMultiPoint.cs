/*
 * A set of points whose extent, simplification and smoothing work on the Points list the same way
 * a line string does, treating the list order as a path.
 */
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Geometry
{
    public class MyMultiPoint : GeometryObject
    {
        private List<MyPoint> _points;

        /// <summary>
        /// Virtual, and created empty on first read; assigning null makes the next read create a
        /// new empty list.
        /// </summary>
        public virtual List<MyPoint> Points
        {
            get
            {
                if (_points == null)
                {
                    _points = new List<MyPoint>();
                }
                return _points;
            }
            set { _points = value; }
        }

        /// <summary>
        /// Unlike the line string, an empty point list still assigns BoundingBox, using a newly
        /// constructed GisExtent.
        /// </summary>
        protected override void CalculateExtent()
        {
            GIS.GisExtent extent = new GIS.GisExtent();
            if (Points.Count > 0)
            {
                extent.XMin = Points[0].X;
                extent.XMax = Points[0].X;
                extent.YMin = Points[0].Y;
                extent.YMax = Points[0].Y;
                foreach (MyPoint geometry in Points)
                {
                    if (extent.XMin > geometry.X)
                    {
                        extent.XMin = geometry.X;
                    }
                    if (extent.XMax < geometry.X) {
                        extent.XMax = geometry.X;
                    }
                    if (extent.YMin > geometry.Y)
                    {
                        extent.YMin = geometry.Y;
                    }
                    if (extent.YMax < geometry.Y)
                    {
                        extent.YMax = geometry.Y;
                    }
                }
            }
            this.BoundingBox = extent;
        }

        /// <summary>
        /// The Douglas–Peucker reduction treats the points as a path in list order. The count of
        /// removed points is returned, and IsDirty is left as it was.
        /// </summary>
        public override int Simplify(double tolerance)
        {
            //Counts the number of points removed from the line
            int startCount = Points.Count;

            List<MyPoint> points = DouglasPeuckerReduction(Points, tolerance);
            Points = points;

            return startCount - Points.Count;
        }

        public override void Smooth(PolyLineSmoother smoother)
        {
            smoother.Vertices = Points;
            smoother.Smooth();
            Points = smoother.SmoothedVertices;
        }
    }
}
