/*
 * Declares a rectangular spatial grid with one anchor coordinate, cell sizes and row and column
 * counts. It converts between a (row, col) pair and a single cell index and keeps a valid flag for
 * each index.
 */
namespace BelviTia
{
    /// <summary>
    /// Having no explicit values, PlatformDefault is 0 and is therefore this enum's default value.
    /// </summary>
    public enum MatchCasing
    {
        PlatformDefault,
        CaseSensitive,
        CaseInsensitive
    }
   
    public interface ICNHV2SpatialGrid
    {
        double Latitude { get; set; }

        double Longitude { get; set; }

        double CellWidth { get; set; }

        double CellHeight { get; set; }

        int NumRows { get; set; }

        int NumColumns { get; set; }

        [System.ComponentModel.Description("method IndexForCell")]
        int IndexForCell(int row, int col);

        /// <summary>
        /// row and col are ref, so the caller must initialise them before the call; the results
        /// come back in those same variables.
        /// </summary>
        [System.ComponentModel.Description("method CellForIndex")]
        void CellForIndex(int index, ref int row, ref int col);

        [System.ComponentModel.Description("method GetCellValid")]
        bool GetCellValid(int index);

        [System.ComponentModel.Description("method SetCellValid")]
        void SetCellValid(int index, bool valid);
    }
}
