/*
 * Keeps a defined-type value directly in a cell of the layer's current row, at the column's
 * ordinal. Writing a value also adopts that value's representation. Writing null stores DBNull.
 */
using System;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools
{
	public class SpatialValueDefinedType : Interfaces.ISpatialValueDefinedType
	{
		private IDataColumn _dataColumn;
		private DefShapeLayerBase _spatialLayer;
		private DefinedRepresentation _definedRepresentation;
		
		// construct a spatial defined type value
		public SpatialValueDefinedType(DefShapeLayerBase spatialLayer, IDataColumn dataColumn, DefinedRepresentation definedRepresentation)
		{
			if (null == spatialLayer) {
				throw new ArgumentException(SpatialTools.SpatialLayer);
			}
			if (null == dataColumn) {
				throw new ArgumentNullException(SpatialTools.DataColumn);
			}
			if (null == definedRepresentation) {
				throw new ArgumentNullException(SpatialTools.DefinedRepresentation);
			}
			_dataColumn = dataColumn;
			_spatialLayer = spatialLayer;
			_definedRepresentation = definedRepresentation;
		}
		
		public DefinedRepresentation DefinedRepresentation
		{
			get { return _definedRepresentation; }
			set { _definedRepresentation = value; }
		}
		public DefinedTypeValue Value
		{
			get
			{
				IDataRow currentRow = _spatialLayer.CurrentRow;
				// A missing row gives null, and so does a DBNull or other non-defined-type cell,
				// through the "as" cast.
				return currentRow == null ? null : currentRow[_dataColumn.Ordinal] as DefinedTypeValue;
			}
			set 
			{
				if (null != value) {
					// Representation therefore follows the last value written, not the one given
					// to the constructor.
					DefinedRepresentation = value.Representation;
					_spatialLayer.CurrentRow[_dataColumn.Ordinal] = value;
				} else {
					SetInvalid();
				}				
			}
		}
		
		public Representation.RepresentationSystem.Representation Representation
		{
			get { return _definedRepresentation; }
		}
		
		public object ValueType
		{
			get { return Value; }
			set 
			{
				if (null != value) {
					if (value is DefinedTypeValue) {
						Value = (DefinedTypeValue)value;
					} else {
						// Only DefinedTypeValue is accepted, and null goes to SetInvalid.
						throw new ArgumentException(SpatialTools.ExpectedDefinedTypeValue, SpatialTools.value);
					}
				} else {
					SetInvalid();
				}
			}
		}
		
		public bool IsValid()
		{
			return DBNull.Value != _spatialLayer.CurrentRow[_dataColumn.Ordinal];
		}

		public void SetInvalid()
		{
			_spatialLayer.CurrentRow[_dataColumn.Ordinal] = DBNull.Value;
		}

		/// <summary>
		/// Reads any row by index through the layer. A cell that is not a DefinedTypeValue gives
		/// null.
		/// </summary>
		public DefinedTypeValue GetValueAt(int row) { return _spatialLayer.GetValueAt(row, _dataColumn.Ordinal) as DefinedTypeValue; }
	}
}
