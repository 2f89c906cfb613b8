/*
 * Turns a polygon and its bounding rectangle into a raster grid of square cells with a side given
 * in metres, and tags each cell with either a variety or a rate. The rectangle's corners and every
 * ring are projected into one UTM zone, taken from the south-west corner. The extent in metres
 * then sets the cell size and the row and column counts. Each cell's south-west corner is placed
 * by stepping in degrees and handed to the cell creator. Two corner caches, one for exterior rings
 * and one for interior rings, are shared by every cell of one conversion, so a corner that several
 * cells share is tested once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.ObjectModel.Setup.Gis;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.Representation.UnitSystem;

namespace RallaRia.CommonDataFramework.ObjectModel.Utilities.Spatial
{
    public class PolygonConverter : IPolygonConverter
    {
        /// <summary>
        /// Smallest cell side in metres for variety grids; rate grids use the larger minimum below.
        /// </summary>
        private const int MinVarietyGridSize = 3;
        private const int MinRxGridSize = 8;
        /// <summary>
        /// Builds each cell from its point tests; the parameterless constructor supplies a
        /// RasterGridCellCreator.
        /// </summary>
        private readonly IRasterGridCellCreator _rasterGridCellCreator;
        /// <summary>
        /// Cap on the cell count: the cell side is the square root of width times height divided
        /// by this value.
        /// </summary>
        private const long MaxGridSize = 3145728;
        /// <summary>
        /// Decides which interior rings lie inside which exterior ring when the polygon is
        /// projected.
        /// </summary>
        private readonly IRingCalculator _ringCalculator = new RingCalculator();

        public PolygonConverter() : this(new RasterGridCellCreator())
        {
        }

        public PolygonConverter(IRasterGridCellCreator rasterGridCellCreator)
        {
            _rasterGridCellCreator = rasterGridCellCreator;
        }

        public RasterGrid ConvertPolygonToRasterGrid(Polygon polygon, MBR mbr, List<VarietyInfo> varieties)
        {
            return ConvertPolygonToRasterGridWithLegend(polygon, mbr, varieties, MinVarietyGridSize);
        }

        public RasterGrid ConvertPolygonToRasterGrid(Polygon polygon, MBR mbr, List<double> rxRates)
        {
            // Rates are widened to nullable doubles so that the cell creator's double? branch
            // handles them.
            return ConvertPolygonToRasterGridWithLegend(polygon, mbr, rxRates.Cast<double?>().ToList(), MinRxGridSize);
        }

        private RasterGrid ConvertPolygonToRasterGridWithLegend<T>(Polygon polygon, MBR mbr, List<T> legend, int minCellSizeInMeters)
        {
            // These are the south-west, south-east and north-east corners in degrees; width is
            // measured along the south edge and height along the east edge.
            var lowPoint = new Point(mbr.West.TargetValue, mbr.South.TargetValue);
            var highPoint = new Point(mbr.East.TargetValue, mbr.South.TargetValue);
            var rightPoint = new Point(mbr.East.TargetValue, mbr.North.TargetValue);

            var mbrLowUtm = lowPoint.ToUtmPoint();
            var zone = mbrLowUtm.Zone;
            // The south-west zone is forced on the other corners so that their eastings and
            // northings share one frame even if the rectangle spans a zone boundary.
            var mbrHighUtm = highPoint.ToUtmPoint(null, zone);
            var mbrRightUtm = rightPoint.ToUtmPoint(null, zone);
            var extentWidthInMeters = mbrHighUtm.Easting - mbrLowUtm.Easting;
            var extentHeightInMeters = mbrRightUtm.Northing - mbrHighUtm.Northing;
            var cellSize = CalculateCellSize(extentWidthInMeters, extentHeightInMeters, minCellSizeInMeters);

            // Ceiling keeps a final partial strip. Example: 1000 m wide with 6 m cells gives
            // 166.67, so 167 columns.
            var numberOfColumns = (int)Math.Ceiling(extentWidthInMeters / cellSize);
            var numberOfRows = (int)Math.Ceiling(extentHeightInMeters / cellSize);

            // The north-east corner is passed as the high corner, so the degree spans cover both
            // axes.
            var gridColumns = CreateRasterGridColumns(numberOfColumns, numberOfRows, cellSize, lowPoint, rightPoint, polygon, legend, zone);

            return new RasterGrid
            {
                NumberOfColumns = numberOfColumns,
                NumberOfRows = numberOfRows,
                Grid = gridColumns
            };
        }

        private List<RasterGridColumn> CreateRasterGridColumns<T>(int numberOfColumns, int numberOfRows, double cellSize, Point lowPoint, Point highPoint, Polygon polygon, List<T> legend, int utmZone)
        {
            // Cache depth is the ring count: exteriors are indexed by their position in
            // polygon.Exteriors and interiors by their position in polygon.Interiors.
            var exteriorRasterCache = new RasterPointCache(numberOfColumns, numberOfRows, polygon.Exteriors.Count);
            var interiorRasterCache = new RasterPointCache(numberOfColumns, numberOfRows, polygon.Interiors.Count);

            var grid = new List<RasterGridColumn>();
            var utmPolygon = ProjectPolygonToUtm(polygon, utmZone);
            // The degree span is divided evenly by the cell count. Example: 0.01° over 4 columns
            // gives 0.0025° per column.
            var cellWidthInDegrees = Math.Abs(highPoint.Longitude - lowPoint.Longitude) / numberOfColumns;
            var cellHeightInDegrees = Math.Abs(highPoint.Latitude - lowPoint.Latitude) / numberOfRows;

            for (int i = 0; i < numberOfColumns; i++)
            {
                grid.Add(new RasterGridColumn { Cells = CreateRasterGridCells(i, cellWidthInDegrees, cellHeightInDegrees, cellSize, numberOfRows, lowPoint, utmPolygon, legend, exteriorRasterCache, interiorRasterCache, utmZone) });
            }

            return grid;
        }

        private List<RasterGridCell> CreateRasterGridCells<T>(
            int cellIndexX,
            double cellWidthInDegrees,
            double cellHeightInDegrees,
            double cellSize,
            int numberOfRows,
            Point lowPoint,
            UtmPolygon polygon,
            List<T> legend,
            RasterPointCache exteriorRasterCache,
            RasterPointCache interiorRasterCache,
            int utmZone)
        {
            var column = new List<RasterGridCell>();

            for (int j = 0; j < numberOfRows; j++)
            {
                // This is the cell's south-west corner. The other corners are offset in metres
                // from it. Rows run north, but the corner caches count rows southward (a cell's
                // south corners sit on the next row), so the cache row counts from the north.
                var longitude = lowPoint.Longitude + (cellIndexX) * cellWidthInDegrees;
                var latitude = lowPoint.Latitude + j * cellHeightInDegrees;
                var lowUtmPoint = new Point(longitude, latitude).ToUtmPoint(null, utmZone);
                var cell = _rasterGridCellCreator.Create(polygon, lowUtmPoint, cellSize, legend, cellIndexX, numberOfRows - 1 - j, exteriorRasterCache, interiorRasterCache);
                column.Add(cell);
            }

            return column;
        }

        private static double CalculateCellSize(double extentWidthInMeters, double extentHeightInMeters, int minCellSize)
        {
            // The extent area over the cell count is a cell's area; its square root is the side.
            // Example: 5000 m by 5000 m gives √(25,000,000 / 3,145,728) ≈ 2.8 m, below either
            // minimum, so the minimum is used.
            var gridSize = Math.Sqrt((extentWidthInMeters * extentHeightInMeters) / MaxGridSize);

            // Below the minimum the minimum side is returned unrounded.
            if (gridSize < minCellSize)
            {
                return minCellSize;
            }

            // Above the minimum the side is rounded up to the next half metre. Example: 20 km by
            // 20 km gives √(400,000,000 / 3,145,728) ≈ 11.28, and Ceiling(22.55) / 2 = 11.5 m.
            return Math.Ceiling(gridSize * 2) / 2;
        }

        private UtmPolygon ProjectPolygonToUtm(Polygon polygon, int utmZone)
        {
            List<UtmInterior> utmInteriors = new List<UtmInterior>();

            var interiors = polygon.Interiors;
            // Interiors are projected first and keep their position i as Index, which later
            // selects their slice of the interior corner cache.
            for (int i = 0; i < interiors.Count; i++)
            {
                var interiorUtm = new UtmMultipoint(interiors[i].Points.Select(p => p.ToUtmPoint(null, utmZone)).ToList()) { Id = interiors[i].Id };
                utmInteriors.Add(new UtmInterior { Index = i, Ring = interiorUtm });
            }

            var utmPolygon = new UtmPolygon();
            foreach (var exteriorMultipoint in polygon.Exteriors)
            {
                var exteriorUtm = new UtmMultipoint(exteriorMultipoint.Points.Select(p => p.ToUtmPoint(null, utmZone)).ToList()) { Id = exteriorMultipoint.Id };
                var exterior = new UtmExterior { Ring = exteriorUtm };

                // Each exterior collects every interior that the ring calculator places inside it;
                // an interior inside several exteriors is attached to each of them, and one inside
                // none is attached to none.
                foreach (var interior in utmInteriors)
                {
                    if (_ringCalculator.DoesExteriorContainInterior(exteriorUtm, interior.Ring))
                    {
                        exterior.Interiors.Add(interior);
                    }
                }

                utmPolygon.Exteriors.Add(exterior);
            }

            return utmPolygon;
        }
    }
}
