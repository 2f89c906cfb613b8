/*
 * A polygon held as lists of exterior and interior rings. Simplify and Smooth pass through to
 * every ring, exteriors first, and then set IsDirty so the polygon's box is recomputed on the next
 * read. The extent is the union of the rings' boxes, each read from that ring's own cache.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.GIS;

namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Geometry
{
    public class MyPolygon : GeometryObject
    {
        private List<MyRing> _interiors;
        private List<MyRing> _exteriors;

        /// <summary>
        /// Get-only and created on first read, so rings are added through the returned list.
        /// </summary>
        public List<MyRing> Interiors
        {
            get
            {
                if (_interiors == null)
                {
                    _interiors = new List<MyRing>();
                }
                return _interiors;
            }
        }

        public List<MyRing> Exteriors
        {
            get
            {
                if (_exteriors == null)
                {
                    _exteriors = new List<MyRing>();
                }
                return _exteriors;
            }
        }

        /// <summary>
        /// startCount adds up the counts of vertices removed by each ring, and that total is
        /// returned.
        /// </summary>
        public override int Simplify(double tolerance)
        {
            int startCount = 0;
            foreach (MyRing ring in Exteriors)
            {
                startCount += ring.Simplify(tolerance);
            }
            foreach (MyRing ring in Interiors)
            {
                startCount += ring.Simplify(tolerance);
            }
            // Only the polygon is marked dirty; the IsDirty of each ring stays as it was.
            IsDirty = true;
            return startCount;
        }

        public override void Smooth(PolyLineSmoother smoother)
        {
            foreach (MyRing ring in Exteriors)
            {
                ring.Smooth(smoother);
            }
            foreach (MyRing ring in Interiors)
            {
                ring.Smooth(smoother);
            }
            IsDirty = true;
        }

        /// <summary>
        /// Exterior boxes are merged without an emptiness check, starting from the first exterior.
        /// An interior box replaces the extent while the extent is still empty, which covers a
        /// polygon with no exteriors. Otherwise an interior box widens the extent the same way an
        /// exterior does. With no rings at all, a newly constructed GisExtent is assigned.
        /// </summary>
        protected override void CalculateExtent()
        {
            GisExtent extent = new GisExtent(), extent2;
            if(Exteriors.Count > 0)
            {
                extent = Exteriors[0].BoundingBox;
            }
            foreach (MyRing child in Exteriors)
            {
                extent2 = child.BoundingBox;
                if (extent.XMin > extent2.XMin)
                {
                    extent.XMin = extent2.XMin;
                }
                if (extent.XMax < extent2.XMax) {
                    extent.XMax = extent2.XMax;
                }
                if (extent.YMin > extent2.YMin)
                {
                    extent.YMin = extent2.YMin;
                }
                if (extent.YMax < extent2.YMax) {
                    extent.YMax = extent2.YMax;
                }
            }
            foreach (MyRing child in Interiors)
            {
                extent2 = child.BoundingBox;
                if(extent.IsEmpty())
                {
                    extent = extent2;
                }
                else
                {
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
                
            }
            this.BoundingBox = extent;
        }
    }
}
