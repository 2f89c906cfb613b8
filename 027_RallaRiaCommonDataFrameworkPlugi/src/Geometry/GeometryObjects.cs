/*
 * A geometry that holds other geometries in a list and forwards Simplify and Smooth to each of
 * them; its extent is the union of the children's boxes. The public GetEnumerator is enough for
 * foreach over the collection without implementing IEnumerable. Each element comes back as object,
 * and foreach casts it to the declared type.
 */
using System.Collections;
using System.Collections.Generic;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.GIS;

namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Geometry
{
    /// <summary>
    ///  A geometry made of a typed list of other geometries.
    /// </summary>
    public class GeometryObjects : GeometryObject
    {
        private List<GeometryObject> _geometryObjects = new List<GeometryObject>();

        /// <summary>
        /// Returns true only if every child's box lies within the given limits, with the bounds
        /// included. It stops at the first child outside them. An empty collection gives true.
        /// </summary>
        public bool CheckCoordinateRange(int xmin, int xmax, int ymin, int ymax)
        {
            bool rv = true;
            foreach (GeometryObject geometry in this)
            {
                rv = geometry.BoundingBox.XMin >= xmin &&
                     geometry.BoundingBox.XMax <= xmax &&
                     geometry.BoundingBox.YMin >= ymin &&
                     geometry.BoundingBox.YMax <= ymax;
                if (!rv)
                {
                    break;
                }
            }
            return rv;
        }

        /// <summary>
        /// Returns the total count of points removed by all children.
        /// </summary>
        public override int Simplify(double tolerance)
        {
            int numPoints = 0;
            foreach (GeometryObject geometry in this)
            {
                numPoints += geometry.Simplify(tolerance);
            }
            return numPoints;
        }

        public override void Smooth(PolyLineSmoother smoother)
        {
            foreach (GeometryObject geometry in _geometryObjects)
            {
                geometry.Smooth(smoother);
            }
        }

        /// <summary>
        /// Starts from the first child's box and widens it with each child whose box is not empty;
        /// each step is also stored in BoundingBox. With no children BoundingBox is not assigned
        /// here, so the getter returns the box it already held.
        /// </summary>
        protected override void CalculateExtent()
        {
            GisExtent extent = new GisExtent();
            if (_geometryObjects != null && _geometryObjects.Count > 0)
            {
                extent = _geometryObjects[0].BoundingBox;
                BoundingBox = extent;
            }
            foreach (GeometryObject geometry in _geometryObjects)
            {
                if (!geometry.BoundingBox.IsEmpty())
                {
                    GisExtent newExtent = new GisExtent();
                    newExtent.XMin = System.Math.Min(extent.XMin, geometry.BoundingBox.XMin);
                    newExtent.XMax = System.Math.Max(extent.XMax, geometry.BoundingBox.XMax);
                    newExtent.YMin = System.Math.Min(extent.YMin, geometry.BoundingBox.YMin);
                    newExtent.YMax = System.Math.Max(extent.YMax, geometry.BoundingBox.YMax);
                    extent = newExtent;
                    BoundingBox = newExtent;
                }
            }
        }

        #region "Collection Class"

        public void CopyTo(GeometryObject[] array, int arrayIndex)
        {
            _geometryObjects.CopyTo(array, arrayIndex);
        }

        public bool Remove(GeometryObject item)
        {
            return _geometryObjects.Remove(item);
        }

        /// <summary>  
        ///  Adds a geometry to the collection.
        /// </summary>  
        public void Add(GeometryObject item)
        {
            _geometryObjects.Add(item);
        }

        public void RemoveAt(int index)
        {
            _geometryObjects.RemoveAt(index);
        }

        /// <summary>  
        /// Supports foreach over the contained geometries.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return _geometryObjects.GetEnumerator();
        }

        public GeometryObject this[int index]
        {
            get { return _geometryObjects[index]; }
            set { _geometryObjects[index] = value; }
        }

        #endregion
    }
}
