/*
 * Converts a ShapeLayer's colour-coded bitmap into a grid of rate indexes. Calls must come in this
 * order. First ShapeLayer.OpenLegends fills LegendCollection. Then EnsureOpened loads the rates,
 * builds a colour table parallel to Rates, and sizes the grid from the ground distance across the
 * extent. Start locks the bitmap and resets the cursor. MoveNext walks the cells block by block,
 * and GetCurrentRateIndex maps each cell centre to a pixel and that pixel's colour to a rate
 * index, where 255 means out of field. End unlocks the bitmap. The grid always covers whole
 * 10x10-cell blocks, so it can reach past the bitmap.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.GIS;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Geometry;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.RxConverter
{
    internal class ShapeRasterLayer
    {
        private List<VariableNumber> _rates;
        /// <summary>
        /// Slot i holds the colour for Rates[i], or the all-255 white sentinel when no legend
        /// matched that rate.
        /// </summary>
        private ArrayList _rateColors;
        /// <summary>
        /// Used both as the out-of-field return value and as the channel value of the white
        /// sentinel colour.
        /// </summary>
        private const int _outOfField = 255;
        private const byte _missingData = 255;
        private int _maxDmLatitude;
        private int _maxDmLongitude;
        private const int _cellsPerBlock = 10;
        /// <summary>
        /// Grid coordinates are divided by _cellsPerBlock before use, so one cell spans 8 units of
        /// CoordinateProjection.GetDistance and one block spans 80.
        /// </summary>
        private const int _cellSize = 80;
        private readonly int _cellOffset;
        private GisExtent _internalGridExtent;
        private int _verticalBlockNumber;
        private int _horizontalBlockNumber;
        private int _verticalBlockCell;
        private int _horizontalBlockCell;
        private BitMapAccess _bitMapAccess;
        private double _pixelHeightInMeter;
        private double _pixelHeightInDegree;
        private double _pixelWidthInDegree;
        private int _row;
        private int _column;
        private readonly ShapeLayer _shapeLayer;
        private readonly IList<KeyValuePair<VariableNumber, Color>> _legendCollection = new List<KeyValuePair<VariableNumber, Color>>();
        internal ShapeRasterLayer(ShapeLayer shapeLayer) 
        {
            // Half a cell (40), so coordinates point at the cell centre.
            _cellOffset = _cellSize / 2; 
            _shapeLayer = shapeLayer;
        }

        #region protected machods
        /// <summary>
        /// The order matters. LoadRateColors reads the legend collection, and GridLayer must set
        /// the extent and pixel sizes before the distances below are measured.
        /// </summary>
        protected void LoadLayer()
        {
            _rates = _shapeLayer.Rates;           
            LoadRateColors();
            GridLayer();
            CoordinateProjection distanceCalculator = new CoordinateProjection();
            // The lengths of the top edge and the right edge are scaled by 10 and rounded to int.
            // The block counts divide these by 800, which is 80 distance units per block.
            _maxDmLongitude = Convert.ToInt32(distanceCalculator.GetDistance(_internalGridExtent.YMax, _internalGridExtent.XMax, _internalGridExtent.YMax, _internalGridExtent.XMin) * 10);
            _maxDmLatitude = Convert.ToInt32(distanceCalculator.GetDistance(_internalGridExtent.YMax, _internalGridExtent.XMax, _internalGridExtent.YMin, _internalGridExtent.XMax) * 10);
            // The distance covered by one pixel's height at the bottom-left corner. It converts
            // distance offsets into degrees of latitude.
            _pixelHeightInMeter = distanceCalculator.GetDistance(_internalGridExtent.YMin, _internalGridExtent.XMin, _internalGridExtent.YMin + _pixelHeightInDegree, _internalGridExtent.XMin);
        }
        #endregion
        #region internal properties
        #region Representation methods

        public List<VariableNumber> Rates
        {
            get
            {
                return _rates;
            }
        }

        public int HorizontalBlockCount
        {
            get
            {
                // Integer division plus one. A top edge of 1234 gives 12340/800 = 15, then 16
                // blocks, which is 160 columns. An exact 1200 also gives 16 blocks, so the grid
                // always extends beyond the edge.
                return (_maxDmLongitude / 800) + 1;
            }
        }
        public int VerticalBlockCount
        {
            get
            {
                return (_maxDmLatitude / 800) + 1;
            }
        }
        public int ColumnCount
        {
            get
            {
                return (HorizontalBlockCount * _cellsPerBlock);
            }
        }
        public int RowCount
        {
            get
            {
                return (VerticalBlockCount * _cellsPerBlock);
            }
        }
        public int CurrentColumn
        {
            get
            {
                return _column;
            }
        }
        public int CurrentRow
        {
            get
            {
                return _row;
            }
        }

        public int CellSize
        {
            get
            {
                return _cellSize;
            }
        }

        public int BlockSize
        {
            get
            {
                return _cellsPerBlock;
            }
        }

        public GisExtent GridExtent
        {
            get
            {
                GisExtent extent = new GisExtent();
                extent.XMin = _internalGridExtent.XMin;
                extent.YMin = _internalGridExtent.YMin;
                CoordinateProjection distanceCalculator = new CoordinateProjection();

                // In integer arithmetic, VerticalBlockCount*10*80/10 equals VerticalBlockCount*80
                // distance units. Multiplying by degrees per pixel and dividing by distance per
                // pixel turns that into degrees. For example, 16 blocks puts YMax 1280 units above
                // YMin.
                double dmLatitude = _internalGridExtent.YMin + (VerticalBlockCount * BlockSize * CellSize / _cellsPerBlock * _pixelHeightInDegree) / _pixelHeightInMeter;
                // The distance of one pixel width, measured at the grid's top latitude because
                // longitude spacing changes with latitude.
                double metersPerDegreeLongitude = distanceCalculator.GetDistance(dmLatitude, _internalGridExtent.XMin, dmLatitude, _internalGridExtent.XMin + _pixelWidthInDegree);
                double dmLongitude = _internalGridExtent.XMin + (HorizontalBlockCount * BlockSize * CellSize / _cellsPerBlock * _pixelWidthInDegree) / metersPerDegreeLongitude;
                extent.YMax = dmLatitude;
                extent.XMax = dmLongitude;
                return extent;
            }
        }

        public GisExtent UnprojectedLayerExtent
        {
            get
            {
                return GridExtent;
            }
        }

        public bool IsCurrentCellValid
        {
            get
            {
                return ((CurrentColumn != -1) && (CurrentRow != -1));
            }
        }

        /// <summary>
        /// Requires Start to have locked the bitmap. Returns an index into Rates, or 255 for out of
        /// field.
        /// </summary>
        public int GetCurrentRateIndex()
        {
           
                CoordinateProjection distanceCalculator = new CoordinateProjection();
                // For row 3, (3*80+40)/10 = 28 units north of YMin, converted to degrees through
                // the pixel height ratio.
                double dmLatitude = _internalGridExtent.YMin + (YCoordinate / _cellsPerBlock * _pixelHeightInDegree) / _pixelHeightInMeter;
                // The distance of one pixel width at this cell's own latitude.
                double metersPerDegreeLongitude = distanceCalculator.GetDistance(dmLatitude, _internalGridExtent.XMin, dmLatitude, _internalGridExtent.XMin + _pixelWidthInDegree);
                double dmLongitude = (_internalGridExtent.XMin + (XCoordinate / _cellsPerBlock * _pixelWidthInDegree) / metersPerDegreeLongitude);

                // Bitmap rows count down from the top, so the offset is subtracted from Height.
                // Convert.ToInt32 rounds to the nearest value, with halves going to even.
                int row = Convert.ToInt32((_bitMapAccess.Height) - ((dmLatitude - _internalGridExtent.YMin) / _pixelHeightInDegree));
                int column = Convert.ToInt32((dmLongitude - _internalGridExtent.XMin) / _pixelWidthInDegree);
                try
                {
                    if (!_bitMapAccess.IsPointInBitMap(column, row))
                    {
                        return ProcessOutOfFieldOrNoRate(column, row);
                    }
                    PixelData pixelData = _bitMapAccess.GetValue(column, row);
                    // A pure white pixel means nothing is painted here, so neighbouring pixels are
                    // probed instead.
                    if ((pixelData.Blue == _outOfField) && (pixelData.Red == _outOfField) && (pixelData.Green == _outOfField))
                    {
                        return ProcessOutOfFieldOrNoRate(column, row);
                    }
                    return GetRateIndex(pixelData);
                }
                catch
                {
                    // Any exception ends as out of field. This includes GetRateIndex indexing -1
                    // when the colour table is empty.
                    return _outOfField;
                }            
        }
   
        /// <summary>
        /// Must follow EnsureOpened, because _bitMapAccess is only created in GridLayer. An empty
        /// rate column name throws NullReferenceException.
        /// </summary>
        public void Start()
        {
            if (_shapeLayer.PrescriptionValue.ColumnName.Length == 0)
            {
                throw new NullReferenceException("BadRateColumnName");
            }
            _verticalBlockNumber = 0;
            _horizontalBlockNumber = 0;
            _verticalBlockCell = 0;
            // Starts at -1 so the first MoveNext lands on cell (0,0).
            _horizontalBlockCell = -1;
            _row = 0;
            _column = 0;          
            LockBitMap();
        }

        public void End()
        {
            UnLockBitMap();
        }
        /// <summary>
        /// Steps through the 10 columns of a block row, then the next row inside the block. Blocks
        /// run west to east, then block rows run from south to north. With two horizontal blocks,
        /// the call after block 0's cell (9,9) moves to column 10, row 0.
        /// </summary>
        public bool MoveNext()
        {
            bool moveNextSuccess = false;
            _horizontalBlockCell++;
            if (_horizontalBlockCell < _cellsPerBlock)
            {
                // no change in current block
                moveNextSuccess = true;
            }
            else
            {
                // last horizontal cell in current block has been reached
                _horizontalBlockCell = 0;
                _verticalBlockCell++;
                if (_verticalBlockCell < _cellsPerBlock)
                {
                    moveNextSuccess = true;
                }
                else
                {
                    // last vertical cell in current block has been reached
                    // process cells in next block of horizontal axis
                    _verticalBlockCell = 0;
                    _horizontalBlockNumber++;
                    if (_horizontalBlockNumber < HorizontalBlockCount)
                    {
                        // block change needed to process the next block
                        moveNextSuccess = true;
                    }
                    else
                    {
                        // last horizontal block has been reached
                        // process cells in next block of vertical axis
                        _horizontalBlockNumber = 0;
                        _verticalBlockNumber++;
                        if (_verticalBlockNumber < VerticalBlockCount)
                        {
                            // block change needed to process the next block
                            moveNextSuccess = true;
                        }
                    }
                }
            }
            // After the final call returns false, _column is 0 and _row equals RowCount, which is
            // outside the grid.
            _column = (_horizontalBlockNumber * _cellsPerBlock) + _horizontalBlockCell;
            _row = (_verticalBlockNumber * _cellsPerBlock) + _verticalBlockCell;

            return moveNextSuccess;
        }

        #endregion


        #endregion
        

        public IList<KeyValuePair<VariableNumber, Color>> LegendCollection
        {
            get
            {
                return _legendCollection;
            }
        }
        
        private int YCoordinate
        {
            get { return (_row * _cellSize + _cellOffset); }
        }

        private int XCoordinate
        {
            get { return (_column * _cellSize + _cellOffset); }
        }
        #region Internal methods

        #region grid and lock methods
        private void GridLayer()
        {
            _bitMapAccess = new BitMapAccess(_shapeLayer.ShapeBitmap);

            _internalGridExtent = _shapeLayer.ShapeExtent;
            _pixelHeightInDegree = (_shapeLayer.ShapeExtent.YMax - _shapeLayer.ShapeExtent.YMin) / _shapeLayer.ShapeBitmap.Height;
            _pixelWidthInDegree = (_shapeLayer.ShapeExtent.XMax - _shapeLayer.ShapeExtent.XMin) / _shapeLayer.ShapeBitmap.Width;           
        }      


        /// <summary>
        /// Every slot starts as the white sentinel, so rates without a legend read as out of field.
        /// </summary>
        private void LoadRateColors()
        {
            _rateColors = new ArrayList();
            PixelData rgOutOfField = new PixelData();
            byte outOfField = _outOfField;
            rgOutOfField.Blue = outOfField;            
            rgOutOfField.Red = rgOutOfField.Green = outOfField;
            for (int index = 0; index < Rates.Count; index++)
            {
                _rateColors.Add(rgOutOfField);
            }
            foreach (KeyValuePair<VariableNumber, Color> legend in _legendCollection)
            {
                PixelData rgRate = new PixelData();
                rgRate.Red = legend.Value.R;
                rgRate.Green = legend.Value.G;
                rgRate.Blue = legend.Value.B;
                // Depends on VariableNumber equality between the new legend key and the entries in
                // Rates. If a rate appears twice, only the first occurrence gets the colour.
                int index = Rates.IndexOf(legend.Key);
                if (index != -1)
                {
                    _rateColors[index] = rgRate;
                }
            }
        }
        #endregion
        #region Rate methods

        private int GetRateIndex(PixelData pixelData)
        {
            if ((pixelData.Blue == _outOfField) && (pixelData.Red == _outOfField) && (pixelData.Green == _outOfField))
            {
                return _outOfField;
            }
            // Exact match uses ArrayList.IndexOf, which relies on PixelData's Equals.
            int index = _rateColors.IndexOf(pixelData);
            if (index == -1)
            {
                // didn't find exact match, find closest match
                double colorDifference = double.MaxValue;

                for (int listIndex = 0; listIndex < _rateColors.Count; listIndex++)
                {
                    PixelData rgbRate = (PixelData)_rateColors[listIndex];
                    // Euclidean RGB distance. For a pixel (98,150,200), the entry (100,150,200)
                    // scores 2 and white scores about 196.7, so index 0 wins. Because the
                    // comparison is strict, ties keep the earlier index.
                    double newColorDifference = Math.Sqrt(Math.Pow(rgbRate.Blue - pixelData.Blue, 2) +
                                           Math.Pow(rgbRate.Green - pixelData.Green, 2) +
                                           Math.Pow(rgbRate.Red - pixelData.Red, 2));

                    if (newColorDifference < colorDifference)
                    {
                        colorDifference = newColorDifference;
                        index = listIndex;
                    }
                }
                // With an empty colour table, index stays -1 and this indexer throws
                // ArgumentOutOfRangeException.
                PixelData temp = (PixelData)_rateColors[index];

                // If the closest colour is the sentinel, the pixel counts as out of field rather
                // than as a rate.
                if ((temp.Blue == _outOfField) && (temp.Red == _outOfField) && (temp.Green == _outOfField))
                {
                    return _outOfField;
                }
            }
            return index;
        }

        #endregion
        /// <summary>
        /// Probes up to four pixels around the given point and stops at the first one that yields a
        /// rate.
        /// </summary>
        private int ProcessOutOfFieldOrNoRate(int column, int row)
        {
            int cellScanCount = 0;
            int rateIndex = _outOfField;
            // 40/10 = 4 pixels.
            int deltaOffset = _cellOffset / _cellsPerBlock;
            while ((rateIndex == _outOfField) && (cellScanCount < 4))
            {
                // The steps move cumulatively. From (50,30) the probes are (54,30), (46,30),
                // (50,34) and (50,26).
                switch (cellScanCount)
                {
                    case 0:
                        {
                            column = column + deltaOffset;
                            break;
                        }
                    case 1:
                        {
                            column = column - (2 * deltaOffset);
                            break;
                        }
                    case 2:
                        {
                            column = column + deltaOffset;
                            row = row + deltaOffset;
                            break;
                        }
                    case 3:
                        {
                            row = row - (2 * deltaOffset);
                            break;
                        }
                }
                cellScanCount++;
                // A probe outside the bitmap is skipped but still counts toward the four.
                if (_bitMapAccess.IsPointInBitMap(column, row))
                {
                    PixelData pixelData = _bitMapAccess.GetValue(column, row);
                    rateIndex = GetRateIndex(pixelData);
                }
            }
            return rateIndex; 
        }

        private void LockBitMap()
        {
            _bitMapAccess.LockBitMap();
        }

        private void UnLockBitMap()
        {
            _bitMapAccess.UnLockBitMap();
        }
        
        #endregion
        /// <summary>
        /// Calling this again reloads the rates, rebuilds the colour table and recreates bitmap
        /// access from the current ShapeBitmap and ShapeExtent.
        /// </summary>
        public void EnsureOpened()
        {
            LoadLayer();
        }        
    }
}
