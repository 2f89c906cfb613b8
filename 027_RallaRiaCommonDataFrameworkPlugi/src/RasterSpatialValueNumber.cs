namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools
{
    using System;
    using Representation.UnitSystem;
    using Interfaces;

    /// <summary>
    /// RasterSpatialValueNumber provides all required functionality for an <see cref="ISpatialValueNumber"/> spatial value.
    /// </summary>
    public class RasterSpatialValueNumber : ISpatialValueNumber
    {
        /// <summary>
        /// Per-value mask: a cell counts as holding this value only after this value wrote it,
        /// whatever the layer mask says.
        /// </summary>
        private readonly RasterMask _mask;
        private UnitOfMeasure _uomSource;
        private UnitOfMeasure _uomTarget;
        private readonly DefRasterGridLayer _rasterLayer;
        /// <summary>
        /// Indexed [column, row], matching the layer's mask order.
        /// </summary>
        private readonly double[,] _values;

        /// <summary>
        /// Default is private to prevent use.
        /// </summary>
        private RasterSpatialValueNumber()
        {
            _uomSource = null;
            _uomTarget = null;
            _rasterLayer = null;
            _mask = null;
        }

        /// <summary>
        /// Constructor that specifies a <see cref="DefRasterGridLayer"/> parent and the new
        /// property's source and target <see cref="UnitOfMeasure"/>s.
        /// </summary>
        /// <param name="rasterLayer">The <see cref="DefRasterGridLayer"/> holding
        /// the new <see cref="ISpatialValue"/>.</param>
        /// <param name="uomSource">The source <see cref="UnitOfMeasure"/>.</param>
        /// <param name="uomTarget">The target <see cref="UnitOfMeasure"/>.</param>
        public RasterSpatialValueNumber(DefRasterGridLayer rasterLayer, UnitOfMeasure uomSource, UnitOfMeasure uomTarget)
        {
            if (null == rasterLayer)
            {
                throw new ArgumentNullException(SpatialTools.ParentRasterLayer);
            }

            if (null == uomSource)
            {
                throw new ArgumentNullException(SpatialTools.SourceUnitOfMeasure);
            }

            if (null == uomTarget)
            {
                throw new ArgumentNullException(SpatialTools.TargetUnitOfMeasure);
            }

            _rasterLayer = rasterLayer;
            _uomSource = uomSource;
            _uomTarget = uomTarget;

            // Size is taken from the parent once; all cells start at 0 with the mask marking them
            // unwritten.
            _values = new double[_rasterLayer.CellColumnCount, _rasterLayer.CellRowCount];
            _mask = new RasterMask(_rasterLayer.CellColumnCount, _rasterLayer.CellRowCount);
        }

        /// <summary>
        /// Property for the spatial value number.
        /// </summary>
        public BaseNumber Value
        {
            get 
            {
                int currentRow;
                int currentColumn;
                
                // The return value is ignored; an unset cell shows up as -1 and is caught by the
                // bounds checks below.
                _rasterLayer.GetCurrentCell(out currentColumn, out currentRow);
                
                if ((currentRow < 0) || (currentRow >= _rasterLayer.CellRowCount))
                {
                    throw new ApplicationException(SpatialTools.RasterLayerRowOutOfBounds);
                }

                if ((currentColumn < 0) || (currentColumn >= _rasterLayer.CellColumnCount))
                {
                    throw new ApplicationException(SpatialTools.RasterLayerCellOutOfBounds);
                }

                // Needs both the layer mask and this value's own mask, so a cell another value
                // wrote is still null here until this value writes it.
                if (_rasterLayer.CellValid && _mask[currentColumn, currentRow])
                {
                    // Stored numbers are in the source unit; the returned number is built in that
                    // unit and then pointed at the target unit.
                    BaseNumber number = new BaseNumber(_uomSource.DomainID, _values[currentColumn, currentRow]);
                    number.SetTarget(_uomTarget);
                    return number;
                }
                // Null, not an exception, signals a missing cell for numeric values.
                return null;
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

                if (null != value)
                {
                    // Converts the incoming number to the source unit so every stored value shares
                    // one unit. This changes the caller's object target.
                    value.SetTarget(_uomSource);
                    _values[currentColumn, currentRow] = value.TargetValue;
                    // Layer mask is marked before the per-value mask; both must end up true for
                    // the getter to return the value.
                    _rasterLayer.SetMaskCell(currentColumn, currentRow);
                    _mask[currentColumn, currentRow] = true;
                }
                else
                {
                    // Writing null also clears the layer mask, so it turns the cell off for the
                    // other values in the layer too.
                    _rasterLayer.ClearMaskCell(currentColumn, currentRow);
                    _mask[currentColumn, currentRow] = false;
                }
            }
        }            

        /// <summary>
        /// Property for the source unit of measure.
        /// </summary>
        public UnitOfMeasure SourceUnitOfMeasure
        {
            get
            {
                return _uomSource;
            }
            set
            {
                // Stored values are not converted when this changes; they will be read as if
                // already in the new unit.
                _uomSource = value;
            }
        }

        /// <summary>
        /// Property for the target unit of measure.
        /// </summary>
        public UnitOfMeasure TargetUnitOfMeasure
        {
            get
            {
                return _uomTarget;
            }
            set
            {
                _uomTarget = value;
            }
        }

        /// <summary>
        /// Property for the number part of the spatial value.
        /// </summary>
        public INumber Number
        {
            get
            {
                return Value;
            }
            set
            {
                // Only BaseNumber is accepted; a null value fails this test and throws rather than
                // clearing the cell.
                if (value is BaseNumber)
                {
                    this.Value = (BaseNumber)value;
                }
                else
                {
                    throw new ArgumentException(SpatialTools.ExpectedVariableNumber, SpatialTools.value);
                }
            }
        }

        /// <summary>
        /// Property for the spatial value.
        /// </summary>
        public object ValueType
        {
            get
            {
                return this.Value;
            }
            set
            {
                if (value is BaseNumber)
                {
                    this.Value = (BaseNumber)value;
                }
                else
                {
                    throw new ArgumentException(SpatialTools.ExpectedVariableNumber, SpatialTools.value);
                }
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

            _rasterLayer.GetCurrentCell(out currentColumn, out currentRow);
            // Reads this value's mask only, without the layer mask or a bounds check; with no
            // current cell the -1 indexes reach the mask.
            return _mask[currentColumn, currentRow];
        }

        /// <summary>
        /// Method sets the spatial value at this spatial location to an invalid state.  The underlying
        /// data is invalidated.
        /// </summary>
        public void SetInvalid()
        {
            int currentRow;
            int currentColumn;
    
            _rasterLayer.GetCurrentCell(out currentColumn, out currentRow);
            // Clears only this value's mask; the stored number and the layer mask stay as they
            // were.
            _mask[currentColumn, currentRow] = false;
        }
    }
}
