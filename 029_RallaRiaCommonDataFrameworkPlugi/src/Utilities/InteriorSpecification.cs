/*
 * Decides a ring's orientation from its northmost point by comparing the headings from that point
 * to its previous and next neighbours. When that point sits at either end of the list, the
 * neighbour on the other side is taken one step in from the opposite end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Models = RallaRia.CommonDataFramework.Plugins.ShapefileIO.Models;

namespace RallaRia.CommonDataFramework.Plugins.ShapefileIO.Utilities
{
    public class InteriorSpecification : IInteriorSpecification
    {
        private readonly HeadingCalculator _headingCalculator;

        public InteriorSpecification()
        {
            _headingCalculator = new HeadingCalculator();
        }

        public bool IsInterior(IEnumerable<Models.PointModel> points)
        {
            var linked = new LinkedList<Models.PointModel>(points);
            // Fewer than two points are never interior.
            if (linked.Count() < 2)
            {
                return false;
            }
            var northmostPoint = GetNorthmostPoint(linked);
            // Find returns the first node holding that point.
            var node = linked.Find(northmostPoint);
            return IsInterior(node, linked);
        }

        private bool IsInterior(LinkedListNode<Models.PointModel> northLinkedPoint, LinkedList<Models.PointModel> points)
        {
            LinkedListNode<Models.PointModel> rightLinkedPoint = northLinkedPoint.Next;
            LinkedListNode<Models.PointModel> leftLinkedPoint = northLinkedPoint.Previous;

            if (rightLinkedPoint == null)
            {
                // A northmost last point takes the second point as its next neighbour, skipping
                // the first.
                rightLinkedPoint = points.First.Next;
            }
            if (leftLinkedPoint == null)
            {
                // Likewise a northmost first point takes the second-to-last point as its previous
                // neighbour.
                leftLinkedPoint = points.Last.Previous;
            }

            var leftHeading = _headingCalculator.Calculate(northLinkedPoint.Value, leftLinkedPoint.Value);
            var rightHeading = _headingCalculator.Calculate(northLinkedPoint.Value, rightLinkedPoint.Value);
            // True when the heading toward the previous point is smaller than the heading toward
            // the next one.
            return leftHeading < rightHeading;
        }

        private static Models.PointModel GetNorthmostPoint(LinkedList<Models.PointModel> points)
        {
            var maxLatitude = points.Max(p => p.Latitude);
            // maxLatitude comes from these same points, so this finds the first point holding it.
            return points.First(p => AreEqual(p.Latitude, maxLatitude));
        }

        private static bool AreEqual(double value1, double value2)
        {
            return Math.Abs(value1 - value2) < double.Epsilon;
        }
    }
}
