namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools
{
    using System;
    using Representation.UnitSystem;
    using Interfaces;

/// <summary>
/// <see cref="RasterSpatialValueInt32"/> provides all required functionality for
/// an <see cref="ISpatialValueInt32"/> spatial value.
/// </summary>
    public class RasterSpatialValueInt32 : ISpatialValueInt32
    {
        private readonly RasterMask _mask;
        private readonly DefRasterGridLayer _rasterLayer;
        private readonly int[,] _values;

        /// <summary>
        /// Default is private to prevent use.
        /// </summary>
        private RasterSpatialValueInt32()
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
        public RasterSpatialValueInt32(DefRasterGridLayer rasterLayer)
        {
            if (null == rasterLayer)
            {
                throw new ArgumentNullException(SpatialTools.ParentRasterLayer);
            }
            
            _rasterLayer = rasterLayer;
            
            // Every cell starts at 0 with the mask cleared; reading unwritten cells throws, not 0.
            _values = new int[_rasterLayer.CellColumnCount, _rasterLayer.CellRowCount];
            _mask = new RasterMask(_rasterLayer.CellColumnCount, _rasterLayer.CellRowCount);
        }
        
        /// <summary>
        /// Property for the spatial value.
        /// </summary>
        public int Value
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

                // Both masks required, as for bool values.
                if ((_rasterLayer.IsCellValid(currentColumn, currentRow)) && _mask[currentColumn, currentRow])
                {
                    return _values[currentColumn, currentRow];
                }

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
                
                _values[currentColumn, currentRow] = value;
                // Writing any integer marks the cell valid; there is no clear through this setter.
                _rasterLayer.SetMaskCell(currentColumn, currentRow);
                _mask[currentColumn, currentRow] = true;
            }
        }

        /// <summary>
        /// Property for the underlying value layer.
        /// </summary>
        public int[,] Values
        {
            get
            {
                // Exposes the live array; writes through it bypass both masks.
                return _values;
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

            // Outputs are column first, so currentRow holds the column; the mask is read as
            // [column, row].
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
            
            _rasterLayer.GetCurrentCell(out currentRow, out currentColumn);
            // Clears only this value's mask; the stored integer is kept.
            _mask[currentRow, currentColumn] = false;
        }
    }
}
