/*
 * Base class for each geometry kind. It caches a bounding box, holds a lazily created attribute
 * dictionary, and gives subclasses a Douglas–Peucker point reduction. Subclasses implement
 * Simplify, Smooth and CalculateExtent, and CalculateExtent reports its result by assigning
 * BoundingBox. Reading BoundingBox runs CalculateExtent only when the cached box is empty or
 * IsDirty is set, and then clears IsDirty. Code that changes points must therefore set IsDirty for
 * the box to follow.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.GIS;

namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Geometry
{
    public abstract class GeometryObject
    {
        private GisExtent _boundingBox;
        private Dictionary<string, object> _attributeValues;
        private bool _isDirty;

        public abstract int Simplify(double tolerance);
        public abstract void Smooth(PolyLineSmoother smoother);
        protected abstract void CalculateExtent();

        public GisExtent BoundingBox
        {
            get
            {
                // The setter does not clear _isDirty; only this getter does, after CalculateExtent
                // has stored the new box through the setter.
                if (_boundingBox.IsEmpty() || _isDirty)
                {
                    CalculateExtent();
                    _isDirty = false;
                }
                return _boundingBox;
            }
            set { _boundingBox = value; }
        }

        public Dictionary<string, object> AttributeValues
        {
            get
            {
                if (_attributeValues == null)
                {
                    _attributeValues = new Dictionary<string, object>();
                }
                return _attributeValues;
            }
            set { _attributeValues = value; }
        }

        public bool IsDirty
        {
            get { return _isDirty; }
            set { _isDirty = value; }
        }

        /// <summary>
        /// Returns a new list of the kept points in their original order; the input list is not
        /// changed. Index 0 and the original last index are always kept, even when trailing copies
        /// of the first point are skipped below. Example: for a closed ring A,B,C,A the indices 0
        /// and 3 are kept, lastPoint moves to 2, and only B is tested against the segment A–C.
        /// </summary>
        protected static List<MyPoint> DouglasPeuckerReduction(List<MyPoint> points, double tolerance)
        {
            int firstPoint = 0;
            int lastPoint = points.Count - 1;
            List<int> pointIndexsToKeep = new List<int>();
            pointIndexsToKeep.Add(firstPoint);
            if (lastPoint > firstPoint)
            {
                pointIndexsToKeep.Add(lastPoint);
            }
            // Walks back past trailing copies of the first point, as in a closed ring, so the base
            // segment has nonzero length. This needs at least one point, and if every point equals
            // the first one, lastPoint stops at the first point.
            while (lastPoint > firstPoint && points[firstPoint].Equals(points[lastPoint]))
            {
                lastPoint--;
            }
            DouglasPeuckerReduction(points, firstPoint, lastPoint, tolerance, ref pointIndexsToKeep);
            List<MyPoint> returnPoints = new List<MyPoint>();
            // Indices are added in recursion order, not position order, so sorting restores the
            // path order.
            pointIndexsToKeep.Sort();
            foreach (int index in pointIndexsToKeep)
            {
                returnPoints.Add(points[index]);
            }
            return returnPoints;
        }

        /// <summary>
        /// Finds the interior point farthest from the segment firstPoint–lastPoint. If that point
        /// lies strictly farther than tolerance, it is kept and both halves are reduced in turn.
        /// Otherwise every point between the two ends is dropped. Adjacent indices leave the loop
        /// empty and end the recursion.
        /// </summary>
        private static void DouglasPeuckerReduction(List<MyPoint> points, int firstPoint, int lastPoint, Double tolerance, ref List<int> pointIndexsToKeep)
        {
            double maxDistance = 0;
            int indexFarthest = 0;

            for (int index = firstPoint + 1; index < lastPoint; index++)
            {
                double distance = PerpendicularDistance(points[firstPoint], points[lastPoint], points[index]);
                if (distance > maxDistance)
                {
                    maxDistance = distance;
                    indexFarthest = index;
                }
            }

            if (maxDistance > tolerance)
            {
                //The farthest index is never duplicated
                pointIndexsToKeep.Add(indexFarthest);

                DouglasPeuckerReduction(points, firstPoint, indexFarthest, tolerance, ref pointIndexsToKeep);
                DouglasPeuckerReduction(points, indexFarthest, lastPoint, tolerance, ref pointIndexsToKeep);
            }
        }

        /// <summary>
        /// Height of the triangle formed by the three points over the base Point1–Point2, computed
        /// as twice the area divided by the base. Example: Point1 (0,0), Point2 (4,0) and Point
        /// (1,3) give area 6 and base 4, so 6 / 4 * 2 = 3.
        /// </summary>
        private static double PerpendicularDistance(MyPoint Point1, MyPoint Point2, MyPoint Point)
        {

            //Area = |(1/2)(x1y2 + x2y3 + x3y1 - x2y1 - x3y2 - x1y3)|   *Area of triangle
            //Base = sqrt((x1-x2)^2+(y1-y2)^2)                         *Base of Triangle*
            //Area = .5*Base*H                                         *Solve for height
            //Height = Area/.5/Base

            double area = System.Math.Abs(.5 * (Point1.X * Point2.Y + Point2.X * Point.Y + Point.X * Point1.Y - Point2.X * Point1.Y - Point.X * Point2.Y - Point1.X * Point.Y));
            double bottom = System.Math.Sqrt(System.Math.Pow(Point1.X - Point2.X, 2) + System.Math.Pow(Point1.Y - Point2.Y, 2));
            return area / bottom * 2;
        }
    }
}
