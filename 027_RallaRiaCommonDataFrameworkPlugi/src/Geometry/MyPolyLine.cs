/*
 * A set of line strings. Simplify and Smooth are passed to every line, and the extent is the union
 * of the lines' boxes.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.GIS;

namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Geometry
{
    //A line is not of specific geometry, so it's okay if our lines contain more points because
    //of the data's resolution becasue we need an accurate line
    public class MyPolyLine : GeometryObject
    {
        private List<MyLineString> _lines;

        public List<MyLineString> Lines
        {
            get
            {
                if (_lines == null)
                {
                    _lines = new List<MyLineString>();
                }
                return _lines;
            }
            set { _lines = value; }
        }

        /// <summary>
        /// Returns the total count of vertices removed over all lines.
        /// </summary>
        public override int Simplify(double tolerance)
        {
            int numPoints = 0;
            foreach (MyLineString line in Lines)
            {
                numPoints += line.Simplify(tolerance);
            }
            return numPoints;
        }

        /// <summary>
        /// One smoother serves all lines in turn, since each line sets the smoother's Vertices
        /// before running it.
        /// </summary>
        public override void Smooth(PolyLineSmoother smoother)
        {
            foreach (MyLineString line in Lines)
            {
                line.Smooth(smoother);
            }
        }

        /// <summary>
        /// Starts from the first line's box and widens it with every line, including the first.
        /// With no lines, a newly constructed GisExtent is assigned. Each line's box comes from
        /// that line's own cache, so a line changed without IsDirty set keeps its old box here.
        /// </summary>
        protected override void CalculateExtent()
        {            
            GisExtent extent = new GisExtent(), extent2;
            if(Lines.Count > 0)
            {
                extent = Lines[0].BoundingBox;
            }
            foreach (MyLineString geometry in Lines)
            {
                extent2 = geometry.BoundingBox;
                if (extent.XMin > extent2.XMin) {
                    extent.XMin = extent2.XMin;
                }
                if (extent.XMax < extent2.XMax) {
                    extent.XMax = extent2.XMax;
                }
                if (extent.YMin > extent2.YMin) {
                    extent.YMin = extent2.YMin;
                }
                if (extent.YMax < extent2.YMax) {
                    extent.YMax = extent2.YMax;
                }
            }
            this.BoundingBox = extent;
        }
    }
}
