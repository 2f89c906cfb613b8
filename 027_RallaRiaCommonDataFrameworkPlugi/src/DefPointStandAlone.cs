/*
 * Holds a point as X and Y numbers plus an optional Z measure. The constructor and the X/Y setters
 * reject null coordinates. A coordinate with no target unit is given its own source unit as
 * target, so a constructed point always has one.
 */
using System;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.Representation.UnitSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools
{
	public class DefPointStandAlone : Interfaces.IPoint
	{
		private VariableNumber _x;
		private VariableNumber _y;
		/// <summary>
		/// Stays null until AddMeasure is called.
		/// </summary>
		private double? _z;
		
		// construct a standard point variable
		public DefPointStandAlone(VariableNumber x, VariableNumber y)
		{
			if (null == x) {
				throw new ArgumentNullException(SpatialTools.XCoordinate);
			}
			if (null == y) {
				throw new ArgumentNullException(SpatialTools.YCoordinate);
			}
			_x = x;
			_y = y;
			// we only want to create stand alone points in the target system
			if (null != _x && null == _x.TargetUnitOfMeasure) {
				_x.SetTarget(_x.SourceUnitOfMeasure);
			}
			if (null != _y && null == _y.TargetUnitOfMeasure) {
				_y.SetTarget(_y.SourceUnitOfMeasure);
			}
		}
		public VariableNumber X { get { return _x; } set { if (null == value) { throw new ArgumentNullException(SpatialTools.XCoordinate); } _x = value; } }
		public VariableNumber Y { get { return _y; } set { if (null == value) { throw new ArgumentNullException(SpatialTools.YCoordinate); } _y = value; } }
		public double? Z { get { return _z; } }		
		
		public void SetXY(double x, double y)
		{
			// Only the source values change; the target units set earlier stay as they are.
			_x.SourceValue = x;
			_y.SourceValue = y;
		}
		public void AddMeasure(double z)
		{
			_z = z;
		}
	}
}
