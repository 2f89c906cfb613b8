/*
 * Stores a defined-type value as a list of entries, each tagged with the row where it starts, and
 * points at the entry for the current row. Reads and writes are only allowed while the layer's
 * current shape is this value's current row. A write adds an entry only when the value's domain id
 * differs from the current entry's, so rows share one entry until it changes.
 */
using System;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools
{
	public class SpatialICValueDefinedType : ICSpatialValue, Interfaces.ISpatialValueDefinedType
	{
		private DefinedRepresentation _representation;
		public SpatialICValueDefinedType(DefShapeLayerBase spatialLayer, DefinedRepresentation representation) : base(spatialLayer) 
		{
			if (null == representation) {
				throw new ArgumentNullException(SpatialTools.DefinedRepresentation);
			}
			_representation = representation;
		}
		
		public DefinedRepresentation DefinedRepresentation { get { return _representation; } set { _representation = value; } }

		public DefinedTypeValue Value
		{
			get
			{
				// The value can only be used while the layer is on the same row as this value.
				if (SpatialLayer.CurrentShapeIndex != CurrentRowIndex) {
					throw new ApplicationException(SpatialTools.RowIndexDoesntMatch);
				}
				if (CurrentICValueIndex < 0 || CurrentICValueIndex >= Values.Count) {
					throw new ApplicationException(SpatialTools.ICIndexOutOfRange);
				}
				// An entry may not start after the row being read.
				if (CurrentRowIndex < ((ValueIndex)Values[CurrentICValueIndex]).RowIndex) {
					throw new ApplicationException(SpatialTools.IncorrectICRowIndex);
				}				
				return ((DefinedTypeValueIndex)Values[CurrentICValueIndex]).Value;
			}
			set
			{
				if (SpatialLayer.CurrentShapeIndex != CurrentRowIndex) {
					throw new ApplicationException(SpatialTools.RowIndexDoesntMatch);
				}
				if (CurrentRowIndex < 0) {
					throw new ApplicationException(SpatialTools.NoCurrentRow);
				}				
				// Writing null marks the value invalid instead of storing an entry.
				if (null == value) {
					SetInvalid();
					return;
				}
				// The first write creates entry 0 at the current row and selects it.
				if (Values.Count == 0) {
					Values.Add(new DefinedTypeValueIndex(CurrentRowIndex, value));
					CurrentICValueIndex = 0;
					return;
				}
				if (CurrentICValueIndex < 0 || CurrentICValueIndex >= Values.Count) {
					throw new ApplicationException(SpatialTools.ICIndexOutOfRange);
				}
				if (CurrentRowIndex < ((ValueIndex)Values[CurrentICValueIndex]).RowIndex) {
					throw new ApplicationException(SpatialTools.IncorrectICRowIndex);
				}			
				// For example, with entry 0 at row 0 and domain A, writing a domain-B value at row
				// 5 inserts a row-5 entry at index 1 and selects it. Writing another domain-A
				// value changes nothing, so row 5 still reads entry 0. The new entry goes right
				// after the current index, not at the end.
				if (((ValueIndex) Values[CurrentICValueIndex]).IsNull() || ((DefinedTypeValueIndex)Values[CurrentICValueIndex]).Value.EnumerationMember.DomainId != value.EnumerationMember.DomainId) {
					Values.Insert(CurrentICValueIndex + 1, new DefinedTypeValueIndex(CurrentRowIndex, value));
					CurrentICValueIndex++;
				}
			}
		}
		
		public Representation.RepresentationSystem.Representation Representation
		{
			get { return _representation; }
		}

		public object ValueType
		{
			get { return Value; }
			set
			{
				// Null marks the value invalid, and any type other than DefinedTypeValue is
				// rejected.
				if (null != value) {
					if (value is DefinedTypeValue) {
						Value = (DefinedTypeValue)value;
					} else {
						throw new ArgumentException(SpatialTools.ExpectedDefinedTypeValue, SpatialTools.value);
					}
				} else {
					SetInvalid();
				}
			}
		}

		internal override ValueIndex GetNullValueIndex()
		{
			// The entry carries no value, so its IsNull reports true.
			return new DefinedTypeValueIndex(CurrentRowIndex, null);
		}
		internal class DefinedTypeValueIndex : ValueIndex
		{
			private readonly DefinedTypeValue _value;
			internal DefinedTypeValueIndex(int rowIndex, DefinedTypeValue number) : base(rowIndex)
			{
				_value = number;
			}
			
			public DefinedTypeValue Value { get { return _value; } }
			public override bool IsNull() { return null == Value; }
		}
	}
}
