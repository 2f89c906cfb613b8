/*
 * Keeps per-row VariableNumber values for a spatial layer as a run list (Values) of
 * VariableNumberValueIndex entries, each marking the row where a value starts, rather than one
 * cell per row. The Value setter requires the layer's current shape to match CurrentRowIndex,
 * rejects numbers in another source unit, and adds an entry only when the value changes, so equal
 * values on consecutive rows share one entry. Number and ValueType both route into Value, and null
 * sends them to SetInvalid.
 */
using System;
using System.Globalization;
using System.Linq;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.Representation.UnitSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools
{
	/// <summary>
	/// Represents a spatial value, which is a number represented in one unit of measure
	/// </summary>
	public class SpatialICValueRepresentationNumber : ICSpatialValue, ISpatialValueRepresentationNumber, ISpatialValueRepresentation, ISpatialValueType, ISpatialValueUomNumber
	{
		/// <summary>
		/// The source unit is checked on every set; the target unit is passed to SetTarget on every
		/// get.
		/// </summary>
		UnitOfMeasure _uomSource, _uomTarget;
		VariableRepresentation _variableRepresentation;

		/// <summary>
		/// A run entry: the row where a run starts and its number; a null number marks a missing
		/// value.
		/// </summary>
		internal class VariableNumberValueIndex : ValueIndex
		{
			VariableNumber _number;

			/// <summary>
			/// Creates a new value index with the specified row index and number
			/// </summary>
			internal VariableNumberValueIndex (int rowIndex, VariableNumber number)
				: base (rowIndex)
			{
				_number = number;
			}

			public VariableNumber Number { get { return _number; } }

			public override bool IsNull ()
			{
				return null == Number;
			}
		}

		/// <summary>
		/// Constructor takes the spatial layer and data column
		/// The assumption is that there is a 1:1 mapping between spatial values and these value objects which wrap them 
		/// The unit of measure is passed for parameter checking purposes, it is attached to each spatial value placed in the spatial data column
		/// </summary>
		public SpatialICValueRepresentationNumber (DefShapeLayerBase spatialLayer, VariableRepresentation variableRepresentation, UnitOfMeasure uomSource, UnitOfMeasure uomTarget)
		: base (spatialLayer)
		{
			// Every argument is required; a null throws before any field is assigned.
			if (null == variableRepresentation)
				throw new ArgumentNullException (SpatialTools.VariableRepresentation);

			if (null == uomSource)
				throw new ArgumentNullException (SpatialTools.SourceUnitOfMeasure);

			if (null == uomTarget)
				throw new ArgumentNullException (SpatialTools.TargetUnitOfMeasure);

			_uomSource = uomSource;
			_uomTarget = uomTarget;
			_variableRepresentation = variableRepresentation;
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
				// Reads are only allowed while the layer cursor and this object are on the same
				// row.
				if (SpatialLayer.CurrentShapeIndex != CurrentRowIndex)
					throw new ApplicationException (SpatialTools.RowIndexDoesntMatch);

				if (CurrentICValueIndex < 0 || CurrentICValueIndex >= Values.Count)
					throw new ApplicationException (SpatialTools.ICIndexOutOfRange);

				// The current entry must start at or before the current row; an entry starting at
				// row 5 read at row 3 throws.
				if (CurrentRowIndex < ((ValueIndex)Values [CurrentICValueIndex]).RowIndex)
					throw new ApplicationException (SpatialTools.IncorrectICRowIndex);

				( (VariableNumberValueIndex)Values [CurrentICValueIndex] ).Number.SetTarget (_uomTarget);

				// The returned object is the one held in Values, after SetTarget was called on it
				// with the current target unit.
				return ((VariableNumberValueIndex)Values [CurrentICValueIndex] ).Number;
			}
			set
			{
				if (SpatialLayer.CurrentShapeIndex != CurrentRowIndex)
					throw new ApplicationException (SpatialTools.RowIndexDoesntMatch);
				if (CurrentRowIndex < 0)
					throw new ApplicationException (SpatialTools.NoCurrentRow);

				// Null is not stored as a number; it is handed to SetInvalid.
				if (null == value)
				{
					SetInvalid ();
					return;
				}

				if (SourceUnitOfMeasure != value.SourceUnitOfMeasure)
					throw new ApplicationException (String.Format (System.Globalization.CultureInfo.CurrentCulture, SpatialTools.InvalidUnitType, SourceUnitOfMeasure.DomainID, value.SourceUnitOfMeasure.DomainID));

				// The first value ever set starts the list and becomes the current entry.
				if (0 == Values.Count)
				{
					Values.Add (new VariableNumberValueIndex (CurrentRowIndex, value));
					CurrentICValueIndex = 0;
					return;
				}

				if (CurrentICValueIndex < 0 || CurrentICValueIndex >= Values.Count)
					throw new ApplicationException (SpatialTools.ICIndexOutOfRange);

				if (CurrentRowIndex < ((ValueIndex)Values [CurrentICValueIndex]).RowIndex)
					throw new ApplicationException (SpatialTools.IncorrectICRowIndex);

				// A new entry is inserted right after the current one only when the current entry
				// is a null marker or its source value differs. Example: setting 4, 4, 7 on rows
				// 0, 1, 2 leaves two entries (row 0: 4, row 2: 7) and CurrentICValueIndex at 1.
				if (((ValueIndex)Values [CurrentICValueIndex]).IsNull () || ((VariableNumberValueIndex)Values [CurrentICValueIndex] ).Number.SourceValue != value.SourceValue)
				{
					Values.Insert (CurrentICValueIndex + 1, new VariableNumberValueIndex (CurrentRowIndex, value));
					CurrentICValueIndex++;
				}
			}
		}

		public global::RallaRia.Representation.RepresentationSystem.Representation Representation { get { return _variableRepresentation; } }

		public UnitOfMeasure SourceUnitOfMeasure
		{
			get { return _uomSource; }
			set { _uomSource = value; }
		}

		/// <summary>
		/// The target unit of measure, used to set value via ISpatialValueUomNumber, or accessed via property
		/// </summary>
		public UnitOfMeasure TargetUnitOfMeasure
		{
			get { return _uomTarget; }
			set { _uomTarget = value; }
		}

		public INumber Number
		{
			get { return Value; }
			set
			{
				if (null != value)
				{
					// The unit is checked here so a foreign INumber fails before it is wrapped.
					if (SourceUnitOfMeasure != value.SourceUnitOfMeasure)
						throw new ApplicationException (String.Format (System.Globalization.CultureInfo.CurrentCulture, SpatialTools.InvalidUnitType, SourceUnitOfMeasure.DomainID, value.SourceUnitOfMeasure.DomainID));

					// Other INumber types are wrapped in a new VariableNumber with this object's
					// representation.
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
			set {
				if (value != null)
				{
					if (value is VariableNumber && SourceUnitOfMeasure != ((VariableNumber)value).SourceUnitOfMeasure)
						throw new ApplicationException (String.Format (System.Globalization.CultureInfo.CurrentCulture, SpatialTools.InvalidUnitType, SourceUnitOfMeasure.DomainID, ((VariableNumber)value).SourceUnitOfMeasure.DomainID));

					// Unlike Number, ValueType accepts only a VariableNumber; any other non-null
					// object throws ArgumentException.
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
		/// Builds a marker entry for the current row with a null number, which IsNull reports as
		/// missing.
		/// </summary>
		internal override ValueIndex GetNullValueIndex ()
		{
			return new VariableNumberValueIndex (CurrentRowIndex, null);
		}
	}
}
