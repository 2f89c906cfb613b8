/*
 * A path of vertices used as a polygon ring, with Douglas–Peucker simplification, smoothing
 * through a PolyLineSmoother, and a winding-direction test.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.GIS;

namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Geometry
{
    public class MyRing : GeometryObject
    {
        private List<MyPoint> _vertices;

        public List<MyPoint> Vertices
        {
            get
            {
                if (_vertices == null)
                {
                    _vertices = new List<MyPoint>();
                }
                return _vertices;
            }
            set { _vertices = value; }
        }

        /// <summary>
        /// Picks the first vertex with the greatest Y and takes the cross product of the edges to
        /// its two neighbours. The wrap-arounds skip index Count-1 and index 0, which assumes the
        /// last vertex repeats the first. Example: for (0,0),(1,0),(1,1),(0,1),(0,0) the top vertex
        /// is index 2 and its neighbours are (1,0) and (0,1). Then A = (0-1)*(0-1) - (1-1)*(1-1) =
        /// 1, so the ring is counterclockwise. This method reads _vertices directly, so the list
        /// must already exist.
        /// </summary>
        public bool IsCounterClockWise()
        {
            MyPoint p0 = new MyPoint(double.MinValue, double.MinValue);
            int p0Index = 0;
            for (int index = 0; index < _vertices.Count; index++)
            {
                if (p0.Y < _vertices[index].Y)
                {
                    p0 = _vertices[index];
                    p0Index = index;
                }
            }
            int p1Index = p0Index - 1;
            if (p1Index < 0)
            {
                p1Index = _vertices.Count - 2;
            }
            int p2Index = p0Index + 1;
            if (p2Index >= _vertices.Count)
            {
                p2Index = 1;
            }

            double A = (_vertices[p2Index].X - p0.X) * (_vertices[p1Index].Y - p0.Y) -
                          (_vertices[p2Index].Y - p0.Y) * (_vertices[p1Index].X - p0.X);
            // Collinear neighbours give zero; the result then depends on which neighbour lies
            // further right.
            if (A == 0)
            {
                return _vertices[p1Index].X > _vertices[p2Index].X;
            }
            return A > 0;
        }

        /// <summary>
        /// The reduction keeps both the first and the last vertex, so a ring whose last vertex
        /// repeats its first stays closed. The count of removed vertices is returned.
        /// </summary>
        public override int Simplify(double tolerance)
        {
            //Counts the number of points removed from the line
            int startCount = Vertices.Count;

            List<MyPoint> points = DouglasPeuckerReduction(Vertices, tolerance);
            Vertices = points;

            return startCount - Vertices.Count;
        }

        public override void Smooth(PolyLineSmoother smoother)
        {
            smoother.Vertices = Vertices;
            smoother.Smooth();
            Vertices = smoother.SmoothedVertices;
        }

        protected override void CalculateExtent()
        {
            GisExtent extent = new GisExtent();
            if (Vertices.Count > 0)
            {
                extent.XMin = Vertices[0].X;
                extent.XMax = Vertices[0].X;
                extent.YMin = Vertices[0].Y;
                extent.YMax = Vertices[0].Y;
                foreach (MyPoint child in Vertices)
                {
                    if (extent.XMin > child.X)
                    {
                        extent.XMin = child.X;
                    }
                    if (extent.XMax < child.X)
                    {
                        extent.XMax = child.X;
                    }
                    if (extent.YMin > child.Y)
                    {
                        extent.YMin = child.Y;
                    }
                    if (extent.YMax < child.Y)
                    {
                        extent.YMax = child.Y;
                    }
                }
            }
            this.BoundingBox = extent;
        }
    }
}
