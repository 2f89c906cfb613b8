using System;
using System.Globalization;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.Representation.UnitSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools
{
	/// <summary>
	/// Represents a spatial value, which is a number represented in one unit of measure
	/// </summary>
	public class SpatialValueVariableNumber : ISpatialValueRepresentationNumber, ISpatialValueRepresentation, ISpatialValueType, ISpatialValueUomNumber
	{
		readonly IDataColumn _dataColumn;
		VariableRepresentation _variableRepresentation;
		readonly DefShapeLayerBase _spatialLayer;

		/// <summary>
		/// Constructor takes the spatial layer and data column
		/// The assumption is that there is a 1:1 mapping between spatial values and these value objects which wrap them 
		/// The unit of measure is passed for parameter checking purposes, it is attached to each spatial value placed in the spatial data column
		/// </summary>
		public SpatialValueVariableNumber (DefShapeLayerBase spatialLayer, IDataColumn dataColumn, VariableRepresentation variableRepresentation, UnitOfMeasure uomSource, UnitOfMeasure uomTarget)
		{
			if (spatialLayer == null)
				throw new ArgumentException (SpatialTools.SpatialLayer);

			if (dataColumn == null)
				throw new ArgumentNullException (SpatialTools.DataColumn);

			if (null == variableRepresentation)
				throw new ArgumentNullException (SpatialTools.VariableRepresentation);

			if (null == uomSource)
				throw new ArgumentNullException (SpatialTools.SourceUnitOfMeasure);

			if (null == uomTarget)
				throw new ArgumentNullException (SpatialTools.TargetUnitOfMeasure);

			_dataColumn = dataColumn;
			_variableRepresentation = variableRepresentation;
			SourceUnitOfMeasure = uomSource;
			TargetUnitOfMeasure = uomTarget;
			_spatialLayer = spatialLayer;

		}

		public VariableRepresentation VariableRepresentation
		{
			get { return _variableRepresentation; }
			set { _variableRepresentation = value; }
		}

		/// <summary>
		/// Get/Set the spatial value - note it cannot be NULL when getting it
		/// </summary>
		public VariableNumber Value
		{
			get
			{
				return _spatialLayer.CurrentRow [_dataColumn.Ordinal] as VariableNumber;
			}
			set
			{
				if (value != null)
				{
					var uom = SourceUnitOfMeasure;
					//if the unit of measure isn't implicitly converted in get or set, set the uom to the source value 
					if ( uom != (TargetUnitOfMeasure ?? null) )
					{
						TargetUnitOfMeasure = SourceUnitOfMeasure;
					}

					if (uom != value.SourceUnitOfMeasure)
						throw new ApplicationException (String.Format (System.Globalization.CultureInfo.CurrentCulture, SpatialTools.InvalidUnitType, SourceUnitOfMeasure.DomainID, value.SourceUnitOfMeasure.DomainID));

					// The number is stored by reference along with its own representation, which
					// is not compared with VariableRepresentation.
					_spatialLayer.CurrentRow [_dataColumn.Ordinal] = value;
				}
				else
				{
					SetInvalid ();
				}
			}
		}

		public global::RallaRia.Representation.RepresentationSystem.Representation Representation { get { return _variableRepresentation; } }

		public UnitOfMeasure SourceUnitOfMeasure { get; set; }

		/// <summary>
		/// The target unit of measure, used to set value via ISpatialValueUomNumber, or accessed via property
		/// </summary>
		public UnitOfMeasure TargetUnitOfMeasure { get; set; }

		public INumber Number
		{
			get { return Value; }
			set
			{
				if (null != value)
				{
					// An existing VariableNumber keeps its own representation; other numbers are
					// wrapped with this column's VariableRepresentation.
					if (value is VariableNumber)
						Value = (VariableNumber)value;
					else
						Value = new VariableNumber (VariableRepresentation, value.SourceUnitOfMeasure, value.SourceValue);
				}
				else
				{
					SetInvalid ();
				}
			}
		}

		public object ValueType
		{
			get { return Value; }
			set
			{
				if (null != value)
				{
					// Only a VariableNumber is accepted, while Number also accepts any INumber and
					// wraps it.
					if (value is VariableNumber)
						Value = (VariableNumber)value;
					else
						throw new ArgumentException (SpatialTools.ExpectedVariableNumber, SpatialTools.value);
				}
				else
				{
					SetInvalid ();
				}
			}
		}

		/// <summary>
		/// Checks if the value being wrapped for spatial layer is valid
		/// </summary>
		/// <returns></returns>
		public bool IsValid ()
		{
			return DBNull.Value != _spatialLayer.CurrentRow [_dataColumn.Ordinal];
		}

		/// <summary>
		/// Sets the value being wrapped invalid, means it is missing in the spatial layer
		/// </summary>
		public void SetInvalid ()
		{
			_spatialLayer.CurrentRow [_dataColumn.Ordinal] = DBNull.Value;
		}

		/// <summary>
		/// Gets the value being wrapped at row for spatial layer
		/// </summary>
		/// <param name="row"></param>
		/// <returns></returns>
		public VariableNumber GetValueAt (int row)
		{
			// Reads any row without changing the current row; a missing cell gives null.
			return _spatialLayer.GetValueAt (row, _dataColumn.Ordinal) as VariableNumber;
		}

	}
}
