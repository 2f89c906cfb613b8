namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools
{
    using System.Collections;

    /// <summary>
    /// Abstraction for a 2D bit table.
    /// </summary>
    internal class RasterMask
    {
        /// <summary>
        /// The bits are stored row by row in a single flat array.
        /// </summary>
        private readonly BitArray _mask;
        private readonly int _numberOfColumns;

        /// <summary>
        /// Initializes an instance of a raster bitmap mask.
        /// The mask is a bit array of size columns x rows and it is initialized to false.
        /// </summary>
        /// <param name="columns">Columns within the 2 dimensional mask</param>
        /// <param name="rows">Rows within the mask</param>
        public RasterMask(int columns, int rows)
        {
            if (!IsRasterGridValid(columns, rows))
            {
                throw new System.ArgumentOutOfRangeException("rows and columns", SpatialTools.RasterGridSizeExceeded);
            }

            // Every cell starts cleared, one bit per cell, columns times rows in total.
            _mask = new BitArray(columns * rows, false);
            _numberOfColumns = columns;
        }

        /// <summary>
        /// Get/Sets a 2 dimensional object. The bit location is calculated based on the width of the array.
        /// </summary>
        /// <param name="x">X location</param>
        /// <param name="y">Y location</param>
        /// <returns>bit value</returns>
        public bool this[int x, int y]
        {
            get
            {
                // This is row-major indexing. With 10 columns, x=3 and y=2 give index 23.
                // Coordinates are not checked against the grid, so an x past the width wraps into
                // the next row, and only indices outside the array throw.
                int index = (y * _numberOfColumns) + x;
                return _mask[index];
            }

            set
            {
                int index = (y * _numberOfColumns) + x;
                _mask[index] = value;
            }
        }

        /// <summary>
        /// Verify that the mask size stays within the supported cell count
        /// </summary>
        /// <param name="columns">columns for the mask</param>
        /// <param name="rows">rows for the mask</param>
        /// <returns>true if the dimensions are valid; false otherwise</returns>
        private bool IsRasterGridValid(int columns, int rows)
        {
            // The product is taken as a long so that a large columns times rows cannot overflow
            // int. Integer division lets any count up to 2^31-1 pass, and 2^31 or more fails.
            return (((long) columns * rows) / 1073741824L) <= 1;
        }
    }
}
