namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools
{
    using System;
    using Interfaces;

    /// <summary>
    /// <see cref="RasterSpatialValueBool"/> provides all required functionality for an <see cref="ISpatialValueBool"/> spatial value.
    /// </summary>
    public class RasterSpatialValueBool : ISpatialValueBool
    {
        /// <summary>
        /// Per-value mask; a cell reads back only after this value has written it.
        /// </summary>
        private readonly RasterMask _mask;
        private readonly DefRasterGridLayer _rasterLayer;
        private readonly bool[,] _values;

        /// <summary>
        /// Default is private to prevent use.
        /// </summary>
        private RasterSpatialValueBool()
        {
            _rasterLayer = null;
            _values = null;
            _mask = null;
        }

        /// <summary>
        /// Constructor that specifies a <see cref="DefRasterGridLayer"/> parent.
        /// </summary>
        /// <param name="rasterLayer">The <see cref="DefRasterGridLayer"/> holding
        /// the new <see cref="ISpatialValue"/>.</param>
        public RasterSpatialValueBool(DefRasterGridLayer rasterLayer)
        {
            if (null == rasterLayer)
            {
                throw new ArgumentNullException(SpatialTools.ParentRasterLayer);
            }
            
            _rasterLayer = rasterLayer;
            
            // Every cell starts false with its mask cleared, so reading an unwritten cell throws
            // rather than returning false.
            _values = new bool[_rasterLayer.CellColumnCount, _rasterLayer.CellRowCount];
            _mask = new RasterMask(_rasterLayer.CellColumnCount, _rasterLayer.CellRowCount);
        }
        
        /// <summary>
        /// Property for the spatial value.
        /// </summary>
        public bool Value
        {
            get 
            {
                int currentRow;
                int currentColumn;

                _rasterLayer.GetCurrentCell(out currentColumn, out currentRow);

                if ((currentRow < 0) || (currentRow >= _rasterLayer.CellRowCount))
                {
                    throw new ApplicationException(SpatialTools.RasterLayerRowOutOfBounds);
                }

                if ((currentColumn < 0) || (currentColumn >= _rasterLayer.CellColumnCount))
                {
                    throw new ApplicationException(SpatialTools.RasterLayerCellOutOfBounds);
                }

                // Unlike the numeric value, a missing cell throws, because a bool cannot be null.
                if (_rasterLayer.IsCellValid(currentColumn, currentRow) && _mask[currentColumn, currentRow])
                {
                    return _values[currentColumn, currentRow];
                }
                
                // Reached when either the layer or this value has not marked the cell.
                throw new ApplicationException(SpatialTools.CellInvalid);
            }

            set
            {
                int currentRow;
                int currentColumn;
                
                _rasterLayer.GetCurrentCell(out currentColumn, out currentRow);

                if ((currentRow < 0) || (currentRow >= _rasterLayer.CellRowCount))
                {
                    throw new ApplicationException(SpatialTools.RasterLayerRowOutOfBounds);
                }

                if ((currentColumn < 0) || (currentColumn >= _rasterLayer.CellColumnCount))
                {
                    throw new ApplicationException(SpatialTools.RasterLayerCellOutOfBounds);
                }
                
                // There is no way to clear a cell through this setter; any write marks both masks
                // valid.
                _values[currentColumn, currentRow] = value;
                _rasterLayer.SetMaskCell(currentColumn, currentRow);
                _mask[currentColumn, currentRow] = true;
            }
        }
      
        /// <summary>
        /// Method identifying if the spatial value is valid at the current spatial location.
        /// </summary>
        /// <returns>True if the corresponding raster cell is valid.</returns>
        public bool IsValid()
        {
            int currentRow;
            int currentColumn;

            // Outputs are bound column first, so currentRow here holds the column and
            // currentColumn the row; the mask is read as [column, row].
            _rasterLayer.GetCurrentCell(out currentRow, out currentColumn);
            return _mask[currentRow, currentColumn];
        }

        /// <summary>
        /// Method sets the spatial value at this spatial location to an invalid state.  The underlying
        /// data is invalidated.
        /// </summary>
        public void SetInvalid()
        {
            int currentRow;
            int currentColumn;
            
            // Same swapped names as IsValid; the mask index still comes out as [column, row].
            _rasterLayer.GetCurrentCell(out currentRow, out currentColumn);
            _mask[currentRow, currentColumn] = false;
        }
    }
}
