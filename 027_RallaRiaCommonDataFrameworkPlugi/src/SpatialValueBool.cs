/*
 * Reads and writes a boolean in the layer's current row at the column's ordinal, with DBNull
 * marking the cell invalid.
 */
using System;
using System.Globalization;

namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools
{
	public class SpatialValueBool : Interfaces.ISpatialValueBool
	{
		private readonly IDataColumn _dataColumn;
		private readonly DefShapeLayerBase _spatialLayer;
		
		// construct a spatial boolean value
		public SpatialValueBool(DefShapeLayerBase spatialLayer, IDataColumn dataColumn)
		{
			if (null == spatialLayer) {
				throw new ArgumentException(SpatialTools.SpatialLayer);
			}
			if (null == dataColumn) {
				throw new ArgumentNullException(SpatialTools.DataColumn);
			}
			_dataColumn = dataColumn;
			_spatialLayer = spatialLayer;
		}
		
		public bool Value
		{
			// Convert.ToBoolean throws InvalidCastException for DBNull, so check IsValid before
			// reading.
			get { return Convert.ToBoolean(_spatialLayer.CurrentRow[_dataColumn.Ordinal], CultureInfo.InvariantCulture); }
			set { _spatialLayer.CurrentRow[_dataColumn.Ordinal] = value; }
		}

		public bool IsValid()
		{
			return DBNull.Value != _spatialLayer.CurrentRow[_dataColumn.Ordinal];
		}

		public void SetInvalid()
		{
			_spatialLayer.CurrentRow[_dataColumn.Ordinal] = DBNull.Value;
		}
	}
}
