/*
 * A single path of points whose extent is the minimum and maximum over its vertices; simplifying
 * and smoothing replace the vertex list with a new one.
 */
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Geometry
{
    public class MyLineString : GeometryObject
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
        /// Returns how many vertices were removed, and Vertices is replaced by the reduced list.
        /// IsDirty is not set here, so a box that is already cached keeps its old value.
        /// </summary>
        public override int Simplify(double tolerance)
        {
            //Counts the number of points removed from the line
            int startCount = this.Vertices.Count;

            List<MyPoint> points = DouglasPeuckerReduction(Vertices, tolerance);
            Vertices = points;
            
            return startCount - Vertices.Count;
        }

        /// <summary>
        /// These steps must run in this order: hand the vertices to the smoother, run it, then take
        /// its result as the new vertex list.
        /// </summary>
        public override void Smooth(PolyLineSmoother smoother)
        {
            smoother.Vertices = Vertices;
            smoother.Smooth();
            Vertices = smoother.SmoothedVertices;
        }
        
        protected override void CalculateExtent()
        {
            // With no vertices BoundingBox is not assigned, so the getter keeps returning the
            // earlier box.
            if(Vertices.Count > 0)
            {
                GIS.GisExtent extent = new GIS.GisExtent();
                extent.XMin = Vertices[0].X;
                extent.XMax = Vertices[0].X;
                extent.YMin = Vertices[0].Y;
                extent.YMax = Vertices[0].Y;
                foreach (MyPoint child in Vertices)
                {
                    if (extent.XMin > child.X) {
                        extent.XMin = child.X;
                    } 
                    if (extent.XMax < child.X) {
                        extent.XMax = child.X;
                    }
                    if (extent.YMin > child.Y)
                    {
                        extent.YMin = child.Y;
                    }
                    if (extent.YMax < child.Y) {
                        extent.YMax = child.Y;
                    }
                }
                this.BoundingBox = extent;
            }
        }
    }
}
