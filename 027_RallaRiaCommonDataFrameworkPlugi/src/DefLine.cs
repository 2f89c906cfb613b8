/*
 * Keeps an ordered list of points that forms a line, with one shared cursor used by iteration,
 * point creation, point checks, extent building and binary export. NewPoint builds longitude and
 * latitude numbers in the parent layer's source unit, targets them to the layer's target unit, and
 * leaves the cursor on the new point. IsPointValid, Extent and GetAsWKBLine each reset and run the
 * same cursor to the end. Calling them during an outside walk over the points loses that walk's
 * position.
 */
using System;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.Representation.UnitSystem;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;
using System.IO;
using System.Text;
using System.Collections;

namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools
{
	public class DefLine : ILine
	{
		private readonly DefLineShape _parent;
		private readonly ArrayList _points = new ArrayList();
		/// <summary>
		/// A value of -1 means "before the first point", so MoveToNextPoint must succeed before
		/// CurrentPoint is read.
		/// </summary>
		private int _currentIndex = -1;
		public DefLine(DefLineShape parent)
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
			// The cursor keeps moving past the end. Once this returns false, reading CurrentPoint
			// throws from the ArrayList indexer.
			return _currentIndex < _points.Count;
		}
		public IPoint CurrentPoint
		{
			// The cast holds because NewPoint is the only code that adds to the list.
			get { return (DefPointStandAlone)_points[_currentIndex]; }
		}
		public IPoint NewPoint()
		{
			VariableNumber x = new VariableNumber(RepresentationInstanceList.vrLongitude, _parent.ShapeLayer.SourceUnitOfMeasure, 0);
			x.SetTarget(_parent.ShapeLayer.TargetUnitOfMeasure);
			VariableNumber y = new VariableNumber(RepresentationInstanceList.vrLatitude, _parent.ShapeLayer.SourceUnitOfMeasure, 0);
			y.SetTarget(_parent.ShapeLayer.TargetUnitOfMeasure);
			
			DefPointStandAlone newPoint = new DefPointStandAlone(x, y);
			_points.Add(newPoint);
			// Moving the cursor here lets a caller fill in CurrentPoint straight after creating
			// it.
			_currentIndex = _points.Count - 1;
			return newPoint;
		}
		
		public bool IsPointValid(IPoint point)
		{
			if (null == point) {
				throw new ArgumentNullException("point");
			}
			bool rslt = false;
			VariableNumber x = point.X;
			VariableNumber y = point.Y;
			
			ResetPointCursor();
			if (MoveToNextPoint()) {
				// Every coordinate, including the caller's point, is retargeted to the first
				// point's target unit, so the caller's point is changed as a side effect.
				UnitOfMeasure lineUom = CurrentPoint.X.TargetUnitOfMeasure;
				VariableNumber x0 = CurrentPoint.X; x0.SetTarget(lineUom);
				VariableNumber y0 = CurrentPoint.Y; y0.SetTarget(lineUom);
				x.SetTarget(lineUom); y.SetTarget(lineUom);
				
				// Starting x1/y1 at the first point makes a one-point line compare the point with
				// itself. Otherwise the loop leaves them on the last point.
				VariableNumber x1 = x0;
				VariableNumber y1 = y0;
				while (MoveToNextPoint()) {
					x1 = CurrentPoint.X; x1.SetTarget(lineUom);
					y1 = CurrentPoint.Y; y1.SetTarget(lineUom);
				}
				// Only the first and last points are used, and these bounds compare source values
				// rather than target values.
				VariableNumber maxVal = y0.SourceValue > y1.SourceValue ? y0 : y1;
				VariableNumber minVal = y0.SourceValue < y1.SourceValue ? y0 : y1;
				VariableNumber maxHorizontal = x0.SourceValue > x1.SourceValue ? x0 : x1;
				VariableNumber minHorizontal = x0.SourceValue < x1.SourceValue ? x0 : x1;
				
				// if the line is a single point
				if (x0.TargetValue == x1.TargetValue && y0.TargetValue == y1.TargetValue) {
					// Both endpoints are equal here, so only that exact location matches.
					rslt = (x0.TargetValue == x.TargetValue && y1.TargetValue == y.TargetValue);
				} else if(y0.TargetValue == y1.TargetValue) { // if the line is horizontal
					// A horizontal line matches when y is equal and x lies between the endpoints,
					// inclusive.
					rslt = (y.TargetValue == y1.TargetValue && (x.TargetValue >= minHorizontal.TargetValue && x.TargetValue <= maxHorizontal.TargetValue));
				} else { // validate that point is on the line
					// y = mx + b
					double slope = (y1.TargetValue - y0.TargetValue) / (x1.TargetValue - x0.TargetValue);	// m
					// For example, endpoints (0,0) and (2,4) give m = 2 and b = 0, so the point
					// (1,2) matches because 2 == 2*1 + 0. The comparison uses exact double
					// equality.
					double intercept = (y0.TargetValue - slope * x0.TargetValue);	// b
					if (y.SourceValue <= maxVal.SourceValue && y.SourceValue >= minVal.SourceValue) {
						if (maxHorizontal.SourceValue >= x.SourceValue || minHorizontal.SourceValue >= x.SourceValue) {
							rslt = (y.TargetValue == (slope * x.TargetValue + intercept));
						}
					}
				}
			}
			return rslt;
		}

		public ISpatialExtent Extent
		{
			get
			{
				// A line with no points returns a new extent that was never extended.
				ISpatialExtent extent = new DefSpatialExtent();
				SpatialExtentOperator extentOperator = new SpatialExtentOperator(extent);
				ResetPointCursor();
				while (MoveToNextPoint()) {
					extentOperator.Extend(CurrentPoint);
				}
				return extent;
			}
		}
		public int Count { get { return _points.Count; } }

		public byte[] GetAsWKBLine()
		{
			MemoryStream stream = new MemoryStream();
			BinaryWriter writer = new BinaryWriter(stream, Encoding.ASCII);
			// In WKB, a byte-order value of 1 means little-endian, which matches what BinaryWriter
			// always writes.
			writer.Write((byte)1);	// byte order
			writer.Write(2);		// wkblinestring
			
			// The count and the type are 4-byte integers. For example, 3 points give 1 + 4 + 4 +
			// 3*16 = 57 bytes.
			writer.Write(this.Count);
			ResetPointCursor();
			while (MoveToNextPoint()) {
				writer.Write((double)CurrentPoint.X.TargetValue);
				writer.Write((double)CurrentPoint.Y.TargetValue);
			}
			
			// GetBuffer can return more bytes than were written, so only stream.Length bytes are
			// copied.
			byte[] buffer = new byte[stream.Length];
			Array.Copy(stream.GetBuffer(), buffer, buffer.Length);
			
			// Closing the writer also closes the stream, so this must come after the copy.
			writer.Close();
			
			return buffer;
		}
	}
}
