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
	public class SpatialICValueNumber : ICSpatialValue, ISpatialValueNumber, ISpatialValueUomNumber, ISpatialValueType
	{
		/// <summary>
		/// One entry of the run list: the number that applies from RowIndex onward until the next
		/// entry.
		/// </summary>
		internal class BaseNumberValueIndex : ValueIndex
		{
			BaseNumber _number;

			/// <summary>
			/// Creates a new value index with the specified row index and number
			/// </summary>
			internal BaseNumberValueIndex (int rowIndex, BaseNumber number)
				: base (rowIndex)
			{
				_number = number;
			}

			public BaseNumber Number { get { return _number; } }

			public override bool IsNull ()
			{
				return null == Number;
			}
		}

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
		/// Both units are required by the constructor, but the setters allow either to be replaced
		/// with null later.
		/// </summary>
		UnitOfMeasure _uomSource, _uomTarget;

		/// <summary>
		/// Constructor takes the spatial layer and data column
		/// The assumption is that there is a 1:1 mapping between spatial values and these value objects which wrap them 
		/// The unit of measure is passed for parameter checking purposes, it is attached to each spatial value placed in the spatial data column
		/// </summary>
		public SpatialICValueNumber (DefShapeLayerBase spatialLayer, UnitOfMeasure uomSource, UnitOfMeasure uomTarget)
		: base (spatialLayer)
		{
			if (null == uomSource)
				throw new ArgumentNullException (SpatialTools.SourceUnitOfMeasure);

			if (null == uomTarget)
				throw new ArgumentNullException (SpatialTools.TargetUnitOfMeasure);

			_uomSource = uomSource;
			_uomTarget = uomTarget;
		}

		/// <summary>
		/// Get/Set the spatial value - note it cannot be NULL when getting it
		/// </summary>
		public BaseNumber Value
		{
			get
			{
				// The cursor must be on the layer's current shape; reads made after the layer
				// moves without the cursor being synced are rejected.
				if (SpatialLayer.CurrentShapeIndex != CurrentRowIndex)
					throw new ApplicationException (SpatialTools.RowIndexDoesntMatch);

				if (CurrentICValueIndex < 0 || CurrentICValueIndex >= Values.Count)
					throw new ApplicationException (SpatialTools.ICIndexOutOfRange);

				// The entry under the cursor must begin at or before the current row, otherwise it
				// belongs to a later run.
				if (CurrentRowIndex < ((ValueIndex)Values [CurrentICValueIndex]).RowIndex)
					throw new ApplicationException (SpatialTools.IncorrectICRowIndex);

				( (BaseNumberValueIndex)Values [CurrentICValueIndex] ).Number.SetTarget (_uomTarget);

				// SetTarget is applied to the stored instance, so every row sharing this run sees
				// the new target unit.
				return ((BaseNumberValueIndex)Values [CurrentICValueIndex] ).Number;
			}
			set
			{
				if (SpatialLayer.CurrentShapeIndex != CurrentRowIndex)
					throw new ApplicationException (SpatialTools.RowIndexDoesntMatch);
				// A negative row index means no row is selected, so nothing can be recorded.
				if (CurrentRowIndex < 0)
					throw new ApplicationException (SpatialTools.NoCurrentRow);

				if (null == value)
				{
					SetInvalid ();
					return;
				}

				if (SourceUnitOfMeasure != value.SourceUnitOfMeasure)
					throw new ApplicationException (String.Format (System.Globalization.CultureInfo.CurrentCulture, SpatialTools.InvalidUnitType, SourceUnitOfMeasure.DomainID, value.SourceUnitOfMeasure.DomainID));

				// The first value starts the list and moves the cursor onto it.
				if (0 == Values.Count)
				{
					Values.Add (new BaseNumberValueIndex (CurrentRowIndex, value));
					CurrentICValueIndex = 0;
					return;
				}

				if (CurrentICValueIndex < 0 || CurrentICValueIndex >= Values.Count)
					throw new ApplicationException (SpatialTools.ICIndexOutOfRange);

				if (CurrentRowIndex < ((ValueIndex)Values [CurrentICValueIndex]).RowIndex)
					throw new ApplicationException (SpatialTools.IncorrectICRowIndex);

				// A new run starts only when the value changes or follows a missing entry. For
				// example, writing 5, 5, 7 on rows 0 to 2 stores two entries: (0, 5) and (2, 7).
				if (((ValueIndex)Values [CurrentICValueIndex]).IsNull () || ((BaseNumberValueIndex)Values [CurrentICValueIndex] ).Number.SourceValue != value.SourceValue)
				{
					// Inserting right after the cursor keeps entries in row order as long as rows
					// are written in ascending order.
					Values.Insert (CurrentICValueIndex + 1, new BaseNumberValueIndex (CurrentRowIndex, value));
					CurrentICValueIndex++;
				}
			}
		}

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
					// Copied into a BaseNumber so that the stored run holds a BaseNumber whatever
					// INumber type was passed in.
					Value = new BaseNumber (value.SourceUnitOfMeasure, value.SourceValue);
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
				if (value != null)
				{
					if (value is VariableNumber && SourceUnitOfMeasure != ((VariableNumber)value).SourceUnitOfMeasure)
						throw new ApplicationException (String.Format (System.Globalization.CultureInfo.CurrentCulture, SpatialTools.InvalidUnitType, SourceUnitOfMeasure.DomainID, ((VariableNumber)value).SourceUnitOfMeasure.DomainID));

					// A non-INumber value becomes null here and throws a NullReferenceException on
					// the next line.
					var number = value as INumber;
					Value = new BaseNumber (number.SourceUnitOfMeasure, number.SourceValue);
				}
				else
				{
					SetInvalid ();
				}
			}
		}

		/// <summary>
		/// Missing rows are recorded as a null-valued entry so that IsNull breaks the run.
		/// </summary>
		internal override ValueIndex GetNullValueIndex ()
		{
			return new VariableNumberValueIndex (CurrentRowIndex, null);
		}
	}
}
