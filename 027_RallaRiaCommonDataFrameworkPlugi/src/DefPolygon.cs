/*
 * Keeps the points of a polygon in order, using the same single-cursor scheme as the line type.
 * NewPoint builds coordinates from the parent layer's source and target units. Extent walks the
 * points with the shared cursor.
 */
using System;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;
using System.Collections;

namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools
{
	public class DefPolygon : IPolygon
	{
		private readonly DefPolygonShape _parent;
		private readonly ArrayList _points = new ArrayList();
		/// <summary>
		/// A value of -1 places the cursor before the first point.
		/// </summary>
		private int _currentIndex = -1;
		
		public DefPolygon(DefPolygonShape parent)
		{
			if (null == parent) {
				throw new ArgumentNullException(SpatialTools.ParentShape);
			}
			_parent = parent;
		}
		public void ResetPointCursor()
		{
			_currentIndex = -1;
		}
		public bool MoveToNextPoint()
		{
			_currentIndex++;
			return _currentIndex < _points.Count;
		}
		public IPoint CurrentPoint
		{
			// An item that is not an IPoint would yield null, while a cursor at -1 or past the end
			// throws.
			get { return _points[_currentIndex] as IPoint; }
		}
		public IPoint NewPoint()
		{
			VariableNumber x = new VariableNumber(RepresentationInstanceList.vrLongitude, _parent.ShapeLayer.SourceUnitOfMeasure, 0);
			x.SetTarget(_parent.ShapeLayer.TargetUnitOfMeasure);
			VariableNumber y = new VariableNumber(RepresentationInstanceList.vrLatitude, _parent.ShapeLayer.SourceUnitOfMeasure, 0);
			y.SetTarget(_parent.ShapeLayer.TargetUnitOfMeasure);
			
			DefPointStandAlone newPoint = new DefPointStandAlone(x, y);
			_points.Add(newPoint);
			// The cursor is left on the new point so CurrentPoint returns it.
			_currentIndex = _points.Count - 1;
			return newPoint;
		}
		
		public ISpatialExtent Extent
		{
			get
			{
				ISpatialExtent extent = new DefSpatialExtent();
				SpatialExtentOperator extentOperator = new SpatialExtentOperator(extent);
				// Reset here and left past the end, so any outside walk over the points must
				// restart afterwards.
				ResetPointCursor();
				while (MoveToNextPoint()) {
					extentOperator.Extend(CurrentPoint);
				}
				return extent;
			}
		}
		public int Count { get { return _points.Count; } }
	}
}
