/*
 * Decides whether a ring of points runs clockwise or counter-clockwise from the northmost point
 * and its two neighbours in list order. Find copies the points into a linked list and locates the
 * northmost node, and IsCounterClockwise compares the headings from it to each neighbour using a
 * HeadingCalculator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.ObjectModel.Utilities.Spatial
{
	public class PointDirectionFinder : IPointDirectionFinder
	{
		private readonly HeadingCalculator _headingCalculator;

		public PointDirectionFinder()
		{
			_headingCalculator = new HeadingCalculator();
		}

		public PointDirection Find(IEnumerable<Point> points)
		{
			var pointsList = new LinkedList<Point>(points);
			// Two or fewer points give Unknown; a null sequence throws in the LinkedList
			// constructor.
			if (pointsList.Count <= 2)
			{
				return PointDirection.Unknown;
			}

			var northmostPoint = GetNorthmostPoint(pointsList);
			var northLinkedPoint = pointsList.Find(northmostPoint);

			if (IsCounterClockwise(northLinkedPoint, pointsList))
			{
				return PointDirection.CounterClockwise;
			}
			return PointDirection.Clockwise;
		}

		private bool IsCounterClockwise(LinkedListNode<Point> northLinkedPoint, LinkedList<Point> points)
		{
			var nextPoint = northLinkedPoint.Next;
			var previousPoint = northLinkedPoint.Previous;

			// At the tail the next neighbour is the second node, and at the head the previous one
			// is the second-to-last, so the head and tail themselves are skipped.
			if (nextPoint == null)
			{
				nextPoint = points.First.Next;
			}

			if (previousPoint == null)
			{
				previousPoint = points.Last.Previous;
			}

			var headingToPreviousPoint = _headingCalculator.Calculate(northLinkedPoint.Value, previousPoint.Value);
			var headingToNextPoint = _headingCalculator.Calculate(northLinkedPoint.Value, nextPoint.Value);

			// Example: N(1,0), (0,1), (0,-1), N: previous heading 225, next 135, so clockwise.
			return headingToPreviousPoint < headingToNextPoint;
		}

		private static Point GetNorthmostPoint(LinkedList<Point> points)
		{
			var maxLatitude = points.Max(p => p.Latitude);
			// Ties go to the first point with the largest latitude; the Double.Epsilon tolerance
			// makes this an effectively exact match.
			return points.First(p => AreEqual(p.Latitude, maxLatitude));
		}

		private static bool AreEqual(double value1, double value2)
		{
			return Math.Abs(value1 - value2) < Double.Epsilon;
		}
	}
}
