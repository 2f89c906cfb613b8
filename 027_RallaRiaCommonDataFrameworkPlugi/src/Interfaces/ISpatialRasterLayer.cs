using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces
{
	public interface ISpatialRasterLayer : ISpatialLayer
	{
		/// <summary>
		/// Columns and rows index cells; CellWidth and CellHeight give each cell's size.
		/// </summary>
		int CellColumnCount { get; }
		int CellRowCount { get; }

		VariableNumber CellWidth { get; }
		VariableNumber CellHeight { get; }

		/// <summary>
		/// Sets the cursor for the current cell to the specified column number and row number.
		/// </summary>
		/// <param name="column">column number for the cell.</param>
		/// <param name="row">row number for the cell.</param>
		void SetCurrentCell(int column, int row);

		/// <summary>
		/// Get the column and row for the current cell.
		///	if the method fails, the row and column that are returned should not be assumed to be valid, they 
		///	are simply the last cell row and column set in the point cursor.  The row and cells need to be 
		///	returned even on failure because the row and column will be needed to set the point data to empty, this
		///	will indicate that the cell is empty and not needed.
		/// </summary>
		/// <param name="column">column number for the cell.</param>
		/// <param name="row">row number for the cell.</param>
		/// <returns>True if the point is successfully retrieved from the cell.  False if the point remains empty or invalid.</returns>
		bool GetCurrentCell(out int column, out int row);

		/// <summary>
		/// These track the cell chosen by SetCurrentCell.
		/// </summary>
		int CurrentRow { get; }
		int CurrentColumn { get; }

		IPoint CurrentCellCenter { get; }
		/// <summary>
		/// When this is false, the current cell counts as empty; GetCurrentCell still reports its
		/// column and row so the cell can be marked empty.
		/// </summary>
		bool CellValid { get; set; }
	}	
}
