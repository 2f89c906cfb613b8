namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools
{
    using System;
    using Representation.RepresentationSystem;
    using Representation.UnitSystem;
    using Interfaces;

/// <summary>
/// <see cref="RasterSpatialValueRepresentationNumber"/> provides all required functionality for an 
/// <see cref="ISpatialValueRepresentationNumber"/> spatial value.
/// </summary>
    public class RasterSpatialValueRepresentationNumber : ISpatialValueRepresentationNumber
    {
        private readonly RasterMask _mask;
        private UnitOfMeasure _uomSource;
        private UnitOfMeasure _uomTarget;
        private readonly DefRasterGridLayer _rasterLayer;
        /// <summary>
        /// Not readonly: may be replaced later, and the getter reads its domain on every call.
        /// </summary>
        private VariableRepresentation _variableRepresentation;
        private readonly double[,] _values;

        /// <summary>
        /// Default is private to prevent use.
        /// </summary>
        private RasterSpatialValueRepresentationNumber()
        {
            _uomSource = null;
            _uomTarget = null;
            _rasterLayer = null;
            _variableRepresentation = null;
            _mask = null;
        }

        /// <summary>
        /// Constructor that specifies a <see cref="DefRasterGridLayer"/> parent and the new
        /// property's source and target <see cref="UnitOfMeasure"/>s.
        /// </summary>
        /// <param name="rasterLayer">The <see cref="DefRasterGridLayer"/> holding
        /// the new <see cref="ISpatialValue"/>.</param>
        /// <param name="variableRepresentation">The <see cref="VariableRepresentation"/> holding
        /// the new <see cref="ISpatialValue"/>.</param>
        /// <param name="uomSource">The source <see cref="UnitOfMeasure"/>.</param>
        /// <param name="uomTarget">The target <see cref="UnitOfMeasure"/>.</param>
        public RasterSpatialValueRepresentationNumber(DefRasterGridLayer rasterLayer, VariableRepresentation variableRepresentation, UnitOfMeasure uomSource, UnitOfMeasure uomTarget)
        {
            if (null == rasterLayer)
            {
                throw new ArgumentNullException(SpatialTools.ParentRasterLayer);
            }

            if (null == variableRepresentation)
            {
                throw new ArgumentNullException(SpatialTools.VariableRepresentation);
            }
            
            if (null == uomSource)
            {
                throw new ArgumentNullException(SpatialTools.SourceUnitOfMeasure);
            }

            if (null == uomTarget)
            {
                throw new ArgumentNullException(SpatialTools.TargetUnitOfMeasure);
            }
            
            _uomSource = uomSource;
            _uomTarget = uomTarget;
            _rasterLayer = rasterLayer;
            _variableRepresentation = variableRepresentation;

            // Same [column, row] layout as the layer; starts at 0 with the mask cleared.
            _values = new double[_rasterLayer.CellColumnCount, _rasterLayer.CellRowCount];
            _mask = new RasterMask(_rasterLayer.CellColumnCount, _rasterLayer.CellRowCount);
        }

        /// <summary>
        /// Property for the variable representation.
        /// </summary>
        public VariableRepresentation VariableRepresentation
        {
            get
            {
                return _variableRepresentation;
            }
            set
            {
                _variableRepresentation = value;
            }
        }

        /// <summary>
        /// Property for the spatial value.
        /// </summary>
        public VariableNumber Value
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

                // Checks both the layer mask and this value's own, so a cell written only by
                // another value returns null.
                if (_rasterLayer.IsCellValid(currentColumn, currentRow) && _mask[currentColumn, currentRow])
                {
                    // Built in the source unit from the representation's domain, then pointed at
                    // the target unit.
                    VariableNumber number = new VariableNumber(_variableRepresentation.DomainId, _uomSource.DomainID, _values[currentColumn, currentRow]);
                    number.SetTarget(_uomTarget);
                    return number;
                }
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
                    // Normalises to the source unit before storing; changes the target of the
                    // caller's number.
                    value.SetTarget(_uomSource);
                    _values[currentColumn, currentRow] = value.TargetValue;
                    _rasterLayer.SetMaskCell(currentColumn, currentRow);
                    _mask[currentColumn, currentRow] = true;
                }
                else
                {
                    // Null clears the layer mask, which affects every other value on this layer.
                    _rasterLayer.ClearMaskCell(currentColumn, currentRow);
                    _mask[currentColumn, currentRow] = false;
                }
            }
        }

        /// <summary>
        /// Property for the spatial value's representation.
        /// </summary>
        public Representation Representation
        {
            get
            {
                // Returns the VariableRepresentation through its base type; it follows any later
                // set of VariableRepresentation.
                return _variableRepresentation;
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
                // Stored numbers are not converted when the unit changes.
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
                // A null or a plain BaseNumber throws; this path cannot clear a cell.
                if (value is VariableNumber)
                {
                    this.Value = (VariableNumber)value;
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
                return Value;
            }
            set
            {
                if (value is VariableNumber)
                {
                    Value = (VariableNumber)value;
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

            // Outputs are column first; currentRow holds the column, so the mask is read as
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
            
            // Swapped names as in IsValid; clears only this value's mask, not the layer's.
            _rasterLayer.GetCurrentCell(out currentRow, out currentColumn);
            _mask[currentRow, currentColumn] = false;
        }
    }
}
