/*
 * Builds a RasterGrid from a raster layer: the grid size comes from the layer's column and row
 * counts, and the origin is the north-west corner of the MBR. Cell contents come from a
 * caller-supplied function. Before each call the layer's current cell is moved, so the function
 * reads whatever that cell holds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Spatial.VarietyLocator
{
    public class RasterGridMapper : IRasterGridMapper
    {
        public RasterGrid Map(ISpatialRasterLayer spatialRasterLayer, MBR mbr, Func<RasterGridCell> keyValueFunc)
        {
            if(spatialRasterLayer == null)
            {
                return null;
            }

            // EnumerableRasterGrid is produced lazily; the layer is walked only when the grid is
            // enumerated, and walked again on each new enumeration.
            return new RasterGrid
            {
                NumberOfColumns = spatialRasterLayer.CellColumnCount,
                NumberOfRows = spatialRasterLayer.CellRowCount,
                Origin = FindOrigin(mbr),
                EnumerableRasterGrid = MapGridColumns(spatialRasterLayer, keyValueFunc),
            };
        }

        /// <summary>
        /// The origin is (West, North), the top-left corner; it stays null if the MBR or either of
        /// those edges is missing.
        /// </summary>
        static private Point FindOrigin(MBR mbr)
        {
            Point origin = null;
            if (mbr?.West != null && mbr?.North!= null)
            {
                origin = new Point(mbr.West.SourceValue, mbr.North.SourceValue);
            }

            return origin;
        }

        /// <summary>
        /// Columns are produced in order, and the rows of each column are read in full before the
        /// next column starts. For 3 columns and 2 rows the cell order is (0,0), (0,1), (1,0),
        /// (1,1), (2,0), (2,1).
        /// </summary>
        private static IEnumerable<RasterGridColumn> MapGridColumns(ISpatialRasterLayer spatialRasterLayer, Func<RasterGridCell> keyValueFunc)
        {
            for (var columnIndex = 0; columnIndex < spatialRasterLayer.CellColumnCount; columnIndex++)
            {
                yield return MapGridColumn(columnIndex, spatialRasterLayer, keyValueFunc);
            }
        }

        private static RasterGridColumn MapGridColumn(int columnIndex, ISpatialRasterLayer spatialRasterLayer, Func<RasterGridCell> keyValueFunc)
        {
            return new RasterGridColumn
            {
                Cells = MapGridCells(columnIndex, spatialRasterLayer, keyValueFunc).ToList(),
            };
        }

        private static IEnumerable<RasterGridCell> MapGridCells(int columnIndex, ISpatialRasterLayer spatialRasterLayer, Func<RasterGridCell> keyValueFunc)
        {
            for (var rowIndex = 0; rowIndex < spatialRasterLayer.CellRowCount; rowIndex++)
            {
                yield return MapGridCell(columnIndex, rowIndex, spatialRasterLayer, keyValueFunc);
            }
        }

        /// <summary>
        /// SetCurrentCell must run before keyValueFunc, because the function takes no arguments and
        /// depends on the layer's current position.
        /// </summary>
        private static RasterGridCell MapGridCell(int columnIndex, int rowIndex, ISpatialRasterLayer spatialRasterLayer, Func<RasterGridCell> keyValueFunc)
        {
            spatialRasterLayer.SetCurrentCell(columnIndex, rowIndex);

            return keyValueFunc();
        }
    }
}
