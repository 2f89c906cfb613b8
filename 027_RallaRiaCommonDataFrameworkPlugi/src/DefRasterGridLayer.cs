namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools
{
    using System;
    using System.Collections;
    using System.Diagnostics.CodeAnalysis;
    using Representation.RepresentationSystem;
    using Representation.UnitSystem;
    using Interfaces;

    /// <summary>
    /// DefRasterLayer implements class ISpatialRasterLayer
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling",Justification = "The spatial tools have a high degree of coupling among classes.  This is necessary to implement tightly coupled spatial relationships.")]
    public class DefRasterGridLayer : ISpatialRasterLayer
    {
        /// <summary>
        /// Layer-wide cell mask that every value's setter marks or clears, so it tracks whether the
        /// last write to a cell was non-null across all values.
        /// </summary>
        private readonly RasterMask _rasterMask;
        private readonly int _columns;
        private readonly int _rows;

        /// <summary>
        /// Owned copy of the extent handed to the constructor, so later changes to the caller's
        /// extent do not move this grid.
        /// </summary>
        private readonly DefSpatialExtent _extent = new DefSpatialExtent();
        /// <summary>
        /// -1 marks "no current cell"; GetCurrentCell reports false until SetCurrentCell has
        /// succeeded for both axes.
        /// </summary>
        private int _currentColumn = -1;
        private int _currentRow = -1;
        /// <summary>
        /// Holds every value created through the Add methods, in the order they were added; nothing
        /// removes entries.
        /// </summary>
        private readonly ArrayList _spatialValues = new ArrayList();

        /// <summary>
        /// The <see cref="DefRasterGridLayer"/> constructor creates an instance of the raster grid
        /// object.  It uses the <see cref="ISpatialExtent"/> to create an instance of a <see cref="DefSpatialExtent"/>
        /// object to hold the new raster grid's extent.  The <see cref="ISpatialExtent"/> must already be set.  The
        /// rows and columns set the row and column cell counts in the <see cref="ISpatialRasterLayer"/>.
        /// </summary>
        /// <param name="extent">An <see cref="ISpatialExtent"/> extent that specifies
        ///  the corner point of the grid.</param>
        /// <param name="columns">An <see cref="int"/> value representing the number of columns
        /// to create the grid.</param>
        /// <param name="rows">An <see cref="int"/> value representing the number of rows to create
        /// the grid.</param>
        public DefRasterGridLayer(ISpatialExtent extent, int columns, int rows)
        {
            // Columns and rows are not checked here; zero or negative counts reach the RasterMask
            // constructor as given.
            if (null == extent)
            {
                throw new ArgumentNullException(SpatialTools.Extent);
            }

            // Copy extent into local instance
            _extent.CopyFrom(extent);

            // store the number of rows and columns for the grid
            _columns = columns;
            _rows = rows;

            // Sized from the same counts as every value's own arrays, so indexes in range for the
            // layer are in range for each value.
            _rasterMask = new RasterMask(columns, rows);
        }

        /// <summary>
        /// Property for the number of columns
        /// </summary>
        public int CellColumnCount
        {
            get
            {
                return _columns;
            }
        }

        /// <summary>
        /// Property for the number of rows
        /// </summary>
        public int CellRowCount
        {
            get
            {
                return _rows;
            }
        }

        /// <summary>
        /// Property for the cell width
        /// </summary>
        public VariableNumber CellWidth
        {
            get
            {
                // An unset extent gives null rather than an exception; callers must check before
                // using the cell size.
                if (_extent.IsNull())
                {
                    return null;
                }

                // Cell width is the extent width split evenly, e.g. a width of 100 over 4 columns
                // gives 25 per cell. With zero columns the result depends on
                // VariableNumber.Divide.
                return (VariableNumber)_extent.Width.Divide(_columns);
            }
        }

        /// <summary>
        /// Property for the cell height
        /// </summary>
        public VariableNumber CellHeight
        {
            get
            {
                if (_extent.IsNull())
                {
                    return null;
                }

                // Same even split as CellWidth, e.g. a height of 60 over 3 rows gives 20 per cell.
                return (VariableNumber)_extent.Height.Divide(_rows);
            }
        }

        /// <summary>
        /// Sets the current cell indicated by coordinates column and row
        /// </summary>
        /// <param name="column">The column of the cell.</param>
        /// <param name="row">The row of the cell.</param>
        public void SetCurrentCell(int column, int row)
        {
            // first check that the row and column values are in range
            if ((column < _columns) && (column >= 0))
            {
                // The column is stored before the row is checked, so a bad row leaves a valid
                // column with an invalid row and GetCurrentCell still returns false.
                _currentColumn = column;
            }
            else
            {
                // Reset before throwing so the layer never keeps a stale column after a rejected
                // call.
                _currentColumn = -1; // invalidate the cell
                throw new ArgumentOutOfRangeException("column");
            }

            if ((row < _rows) && (row >= 0))
            {
                _currentRow = row;
            }
            else
            {
                // The column set above stays in place, but the -1 row still makes the current cell
                // count as unset.
                _currentRow = -1; // invalidate the cell
                throw new ArgumentOutOfRangeException("row");
            }
        }

        /// <summary>
        /// Gets the current cell.
        /// </summary>
        /// <param name="column">The column of the cell.</param>
        /// <param name="row">The row of the cell.</param>
        /// <returns>Boolean true if the current row and column are valid.</returns>
        public bool GetCurrentCell(out int column, out int row)
        {
            column = _currentColumn;
            row = _currentRow;

            // Both axes must be set; out values are still filled (possibly with -1) when this
            // returns false.
            return (_currentColumn != -1) && (_currentRow != -1);
        }
        
        /// <summary>
        /// Property for the current row
        /// </summary>
        public int CurrentRow
        {
            get
            {
                return _currentRow;
            }
        }

        /// <summary>
        /// Property for the current column
        /// </summary>
        public int CurrentColumn
        {
            get
            {
                return _currentColumn;
            }
        }

        /// <summary>
        /// Property for the current cell center
        /// </summary>
        public IPoint CurrentCellCenter
        {
            get
            {
                int columnIndex, rowIndex;

                // Checked first because CellWidth and CellHeight return null on an unset extent
                // and the arithmetic below would fail on them.
                if (Extent.IsNull())
                {
                    throw new ApplicationException(SpatialTools.ExtentNotInitialized);
                }

                if (!GetCurrentCell(out columnIndex, out rowIndex))
                {
                    throw new ApplicationException(SpatialTools.CurrentCellNotSet);
                }

                // Centre is West plus whole cells plus half a cell, e.g. West 0, width 25, column
                // 2 gives 0 + 50 + 12.5 = 62.5.
                VariableNumber x = (VariableNumber)CellWidth.Multiply(columnIndex).Add(Extent.West).Add(CellWidth.Divide(2.0));
                // Rows count up from South, so row 0 is the southern edge: South 10, height 20,
                // row 1 gives 10 + 20 + 10 = 40.
                VariableNumber y = (VariableNumber)CellHeight.Multiply(rowIndex).Add(Extent.South).Add(CellHeight.Divide(2.0));

                return new DefPointStandAlone(x, y);
            }
        }
        
        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="DefRasterGridLayer"/> is valid;
        /// if false the cell is not processed and is ignored.  By default it is set to valid (true).
        /// </summary>
        public bool CellValid
        {
            get
            {
                // Uses the current cell indexes directly; with no current cell set these are -1
                // and reach the mask unchecked.
                return _rasterMask[_currentColumn, _currentRow];
            }

            set
            {
                // Writes the layer-wide mask only; each value's own mask is left unchanged.
                _rasterMask[_currentColumn, _currentRow] = value;
            }
        }

        /// <summary>
        /// Property for the layer's spatial extent
        /// </summary>
        public ISpatialExtent Extent
        {
            get
            {
                return _extent;
            }
        }

        /// <summary>
        /// SpatialLayerType indicates a raster spatial layer
        /// </summary>
        public SpatialLayerType SpatialLayerType
        {
            get
            {
                return SpatialLayerType.raster;
            }
        }

        /// <summary>
        /// Property for the target unit of measure for this layer
        /// </summary>
        public UnitOfMeasure TargetUnitOfMeasure
        {
            get
            {
                // Returns null until the extent has been set, matching CellWidth and CellHeight.
                if ((null != _extent) && (!_extent.IsNull()))
                {
                    return _extent.TargetUnitOfMeasure;
                }
                return null;
            }
        }

        /// <summary>
        /// Property for the spatial values collection
        /// </summary>
        public ArrayList SpatialValues
        {
            get
            {
                return _spatialValues;
            }
        }

        /// <summary>
        /// Adds a new <see cref="ISpatialValue"/> to the <see cref="ISpatialLayer"/> and sets the source
        /// and target <see cref="UnitOfMeasure"/>s based on the parameter.
        /// </summary>
        /// <param name="uomSource">The source <see cref="UnitOfMeasure"/>.</param>
        /// <param name="uomTarget">The target <see cref="UnitOfMeasure"/>.</param>
        /// <returns>An <see cref="ISpatialValueNumber"/> new spatial layer value.</returns>
        public ISpatialValueNumber AddSpatialValue(UnitOfMeasure uomSource, UnitOfMeasure uomTarget)
        {
            if (null == uomSource)
            {
                throw new ArgumentNullException(SpatialTools.SourceUnitOfMeasure);
            }

            if (null == uomTarget)
            {
                throw new ArgumentNullException(SpatialTools.TargetUnitOfMeasure);
            }
            
            // The new value sizes its arrays from the grid now, so the layer must not change shape
            // after values are added.
            RasterSpatialValueNumber spatialValue = new RasterSpatialValueNumber(this, uomSource, uomTarget);
            
            // Adding again with the same units makes a second, independent value; duplicates are
            // not detected.
            _spatialValues.Add(spatialValue);
            
            return spatialValue;
        }

        /// <summary>
        /// Adds a new <see cref="ISpatialValue"/> to the <see cref="ISpatialLayer"/> and sets the source
        /// and target <see cref="UnitOfMeasure"/>s based on the parameters.
        /// </summary>
        /// <param name="variableRepresentation">The associated <see cref="VariableRepresentation"/>.</param>
        /// <param name="uomSource">The source <see cref="UnitOfMeasure"/>.</param>
        /// <param name="uomTarget">The target <see cref="UnitOfMeasure"/>.</param>
        /// <returns>An <see cref="ISpatialValueNumber"/> new spatial layer value.</returns>
        public ISpatialValueRepresentationNumber AddSpatialValueRepresentationNumber(VariableRepresentation variableRepresentation, UnitOfMeasure uomSource, UnitOfMeasure uomTarget)
        {
            if (null == uomSource)
            {
                throw new ArgumentNullException(SpatialTools.SourceUnitOfMeasure);
            }

            if (null == uomTarget)
            {
                throw new ArgumentNullException(SpatialTools.TargetUnitOfMeasure);
            }

            // Checked after the units, so when several arguments are null the unit error is the
            // one reported.
            if (null == variableRepresentation)
            {
                throw new ArgumentNullException(SpatialTools.VariableRepresentation);
            }
            
            RasterSpatialValueRepresentationNumber spatialValue = new RasterSpatialValueRepresentationNumber(this, variableRepresentation, uomSource, uomTarget);
            
            _spatialValues.Add(spatialValue);

            return spatialValue;
        }

        /// <summary>
        /// Adds a new <see cref="ISpatialValue"/> to the <see cref="ISpatialLayer"/>.
        /// </summary>
        /// <returns>An <see cref="ISpatialValueInt32"/> new spatial layer value.</returns>
        public ISpatialValueInt32 AddSpatialValueInt32()
        {
            RasterSpatialValueInt32 spatialValue = new RasterSpatialValueInt32(this);
            
            _spatialValues.Add(spatialValue);

            return spatialValue;
        }

        /// <summary>
        /// Gets the status indicating whether this <see cref="DefRasterGridLayer"/> is valid or not;
        /// </summary>
        /// <param name="column">The column of the cell.</param>
        /// <param name="row">The row of the cell.</param>
        /// <returns>Status indicating whether this cell is valid or not;</returns>
        public bool IsCellValid(int column, int row)
        {
            // No range check here; out-of-range indexes are passed straight to RasterMask.
            return _rasterMask[column, row];
        }

        /// <summary>
        /// Sets the cell definition mask
        /// </summary>
        internal void SetMaskCell(int column, int row)
        {
            // Called by value setters after a successful write, so any value writing a cell makes
            // it valid for the whole layer.
            _rasterMask[column, row] = true;
        }

        /// <summary>
        /// Clears the cell definition mask
        /// </summary>
        internal void ClearMaskCell(int column, int row)
        {
            // Called when a null is written, which invalidates the cell for every value in the
            // layer, not just the writer.
            _rasterMask[column, row] = false;
        }

        /// <summary>
        /// Sets the cell definition mask
        /// </summary>
        internal void SetMaskCell(int column, int row, bool valid)
        {
            _rasterMask[column, row] = valid;
        }
    }
}
