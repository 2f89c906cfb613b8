/*
 * Records a row position and, for values stored as a list of changes, the position within that
 * list.
 */
namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools
{
	public class DefSpatialValueBookmark
	{
		private readonly int _currentRowIndex;
		private readonly int _currentIcValueIndex;
		
		public DefSpatialValueBookmark(int currentRowIndex)
		{
			// only known for non ICSpatialValues
			_currentRowIndex = currentRowIndex;
			// A value of -1 marks the list position as unknown.
			_currentIcValueIndex = -1;
		}
		public DefSpatialValueBookmark(int currentRowIndex, int currentICValueIndex)
		{
			// only known for ICSpatialValues
			_currentRowIndex = currentRowIndex;
			_currentIcValueIndex = currentICValueIndex;
		}
		
		public int CurrentRowIndex { get { return _currentRowIndex; } }
		public int CurrentICValueIndex { get { return _currentIcValueIndex; } }
	}
}
