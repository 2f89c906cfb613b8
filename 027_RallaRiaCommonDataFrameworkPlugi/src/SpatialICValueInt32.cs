using System;

namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools
{
	/// <summary>
	/// Stores an int per row as a list of entries, each tagged with its starting row, using the
	/// same row checks as the defined-type variant. A write adds an entry only when the number
	/// differs or the current entry is null.
	/// </summary>
	public class SpatialICValueInt32 : ICSpatialValue, Interfaces.ISpatialValueInt32
	{
		public SpatialICValueInt32(DefShapeLayerBase spatialLayer) : base(spatialLayer) { }
		
		public int Value
		{
			get
			{
				if (SpatialLayer.CurrentShapeIndex != CurrentRowIndex) {
					throw new ApplicationException(SpatialTools.RowIndexDoesntMatch);
				}
				if (CurrentICValueIndex < 0 || CurrentICValueIndex >= Values.Count) {
					throw new ApplicationException(SpatialTools.ICIndexOutOfRange);
				}
				if (CurrentRowIndex < ((ValueIndex)Values[CurrentICValueIndex]).RowIndex) {
					throw new ApplicationException(SpatialTools.IncorrectICRowIndex);
				}				
				return ((Int32ValueIndex)Values[CurrentICValueIndex]).Number;
			}
			set
			{
				if (SpatialLayer.CurrentShapeIndex != CurrentRowIndex) {
					throw new ApplicationException(SpatialTools.RowIndexDoesntMatch);
				}
				if (CurrentRowIndex < 0) {
					throw new ApplicationException(SpatialTools.NoCurrentRow);
				}
				// The first write creates entry 0 and selects it.
				if (Values.Count == 0) {
					Values.Add(new Int32ValueIndex(CurrentRowIndex, value));
					CurrentICValueIndex = 0;
					return;
				}
				if (CurrentICValueIndex < 0 || CurrentICValueIndex >= Values.Count) {
					throw new ApplicationException(SpatialTools.ICIndexOutOfRange);
				}
				if (CurrentRowIndex < ((ValueIndex)Values[CurrentICValueIndex]).RowIndex) {
					throw new ApplicationException(SpatialTools.IncorrectICRowIndex);
				}			
				// For example, with entries [row 0: 7], writing 7 at row 3 leaves the list alone.
				// Writing 9 inserts [row 3: 9] at index 1 and selects it. A null current entry
				// always gets a new entry, even for an equal number.
				if (((ValueIndex) Values[CurrentICValueIndex]).IsNull() || ((Int32ValueIndex)Values[CurrentICValueIndex]).Number != value) {
					Values.Insert(CurrentICValueIndex + 1, new Int32ValueIndex(CurrentRowIndex, value));
					CurrentICValueIndex++;
				}
			}
		}
		
		internal override ValueIndex GetNullValueIndex()
		{
			return new Int32ValueIndex(CurrentRowIndex);
		}
		internal class Int32ValueIndex : ValueIndex
		{
			private readonly int _number;
			/// <summary>
			/// An int cannot be null, so a separate flag marks null entries, which store 0.
			/// </summary>
			private readonly bool _isNull;
			
			internal Int32ValueIndex(int rowIndex, int number) : base(rowIndex)
			{
				RowIndex = rowIndex;
				_number = number;
				_isNull = false;
			}
			internal Int32ValueIndex(int rowIndex) : base(rowIndex)
			{
				RowIndex = rowIndex;
				_number = 0;
				_isNull = true;
			}
			
			public int Number { get { return _number; } }
			public override bool IsNull() { return _isNull; }
		}
	}
}
