/*
 * Decides what a single raster cell holds by testing up to five points against the polygon's
 * projected rings: the cell's four corners and its centre. Corner results are read from and
 * written to the two shared RasterPointCache objects, keyed by cell position, corner and ring
 * index, so a corner shared by neighbouring cells is computed once. Centre results are never
 * cached. The first exterior that covers three points wins; failing that, the exterior covering
 * the most points wins. Its value then becomes either a product id or a rate value on the cell.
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
    public class RasterGridCellCreator : IRasterGridCellCreator
    {
        private readonly RingCalculator _ringCalculator = new RingCalculator();

        public RasterGridCell Create<T>(UtmPolygon polygon, UtmPoint lowUtmPoint, double cellSize, List<T> legend, int cellIndexX, int cellIndexY, RasterPointCache exteriorRasterPointCache, RasterPointCache interiorRasterPointCache)
        {
            var cell = new RasterGridCell();

            // Stays default when no exterior covers any tested point, which leaves the cell
            // without a product id or values.
            T value = default(T);
            var currentMaxPointCountInExteriorRing = 0;

            for (int i = 0; i < polygon.Exteriors.Count; i++)
            {
                var exterior = polygon.Exteriors[i].Ring;
                var interiors = polygon.Exteriors[i].Interiors;

                var exteriorContainsInterior = false;

                for (int k = 0; k < interiors.Count; k++)
                {
                    var interior = interiors[k];
                    var pointsInInterior = CountPointsInInteriorRing(lowUtmPoint, cellSize, cellIndexX, cellIndexY,
                        interiorRasterPointCache, interior.Ring, interior.Index);
                    // A cell counts as inside a hole only when all five points are on or in it,
                    // and then this exterior is skipped for the cell. For example, a cell with its
                    // centre and three corners in the hole is still tested against the exterior.
                    if (pointsInInterior == 5)
                    {
                        exteriorContainsInterior = true;
                        break;
                    }
                }

                if (!exteriorContainsInterior)
                {
                    var pointsInExterior = CountPointsInRing(lowUtmPoint, cellSize, cellIndexX, cellIndexY, exteriorRasterPointCache, exterior, i);
                    // CountPointsInRing stops at three, so three is the most it returns; the loop
                    // ends here and later exteriors are not tested.
                    if (pointsInExterior >= 3)
                    {
                        value = FindVariety(legend, exterior);
                        break;
                    }

                    // The test is strictly greater, so on a tie the earlier exterior keeps the
                    // cell, and one or two covered points are enough to assign a value if nothing
                    // better turns up.
                    if (pointsInExterior > currentMaxPointCountInExteriorRing)
                    {
                        value = FindVariety(legend, exterior);
                        currentMaxPointCountInExteriorRing = pointsInExterior;
                    }
                }
            }

            // The typeof checks choose the output by legend type; any other type leaves the cell
            // empty.
            if (typeof(T) == typeof(VarietyInfo) && value != null)
            {
                var typedValue = (VarietyInfo)Convert.ChangeType(value, typeof(VarietyInfo));
                if (typedValue != null && typedValue.Variety != null)
                {
                    cell.ProductId = typedValue.Variety.Id;
                }
            }

            if (typeof(T) == typeof(double?) && value != null)
            {
                // For rate grids the value is the winning ring's Id as a double (see FindVariety),
                // stored as a prescription rate multiplier in the unit registered under "m".
                var typedValue = (double)Convert.ChangeType(value, typeof(double));

                cell.Values = new List<VariableNumber>
                {
                    new VariableNumber(RepresentationInstanceList.vrPrescriptionRateMultiplier,
                        UnitSystemManager.Instance.UnitOfMeasures["m"], typedValue)
                };
            }

            return cell;
        }

        private T FindVariety<T>(IEnumerable<T> legend, UtmMultipoint multiPoint)
        {
            if (typeof(T) == typeof(VarietyInfo))
            {
                // The ring Id is matched against ShapeLookupId; SingleOrDefault gives null when
                // nothing matches and throws when several entries match.
                return (T)Convert.ChangeType(legend.Cast<VarietyInfo>().ToList().SingleOrDefault(x => x.ShapeLookupId == multiPoint.Id), typeof(T));
            }

            if (typeof(T) == typeof(double?))
            {
                // Rate grids do not search the legend: the ring's own Id is returned as the double
                // value, and a ring without an Id yields null.
                if (multiPoint.Id.HasValue)
                {
                    return (T)Convert.ChangeType(multiPoint.Id, typeof(double));
                }
                return default(T);
            }

            return default(T);
        }

        /// <summary>
        /// Corners are read through the cache under this exterior's index. Testing NW, NE and SW
        /// first lets three hits end early, before SE and the centre are tested.
        /// </summary>
        private int CountPointsInRing(UtmPoint lowUtmPoint, double cellSize, int cellIndexX, int cellIndexY, RasterPointCache rasterPointCache, UtmMultipoint multiPoint, int index)
        {
            var pointCount = 0;

            // top left
            var nwPoint = new UtmPoint(lowUtmPoint.Easting, lowUtmPoint.Northing + cellSize, lowUtmPoint.Zone);
            if (CheckIfPointInRing(cellIndexX, cellIndexY, rasterPointCache, multiPoint, nwPoint, PointLocation.NW, index)) pointCount++;

            // top right
            var nePoint = new UtmPoint(lowUtmPoint.Easting + cellSize, lowUtmPoint.Northing + cellSize, lowUtmPoint.Zone);
            if (CheckIfPointInRing(cellIndexX, cellIndexY, rasterPointCache, multiPoint, nePoint, PointLocation.NE, index)) pointCount++;

            //bottom left
            var swPoint = lowUtmPoint;
            if (CheckIfPointInRing(cellIndexX, cellIndexY, rasterPointCache, multiPoint, swPoint, PointLocation.SW, index)) pointCount++;

            // Short-circuit: three corners inside the ring are enough.
            if (pointCount == 3) return pointCount;

            // bottom right
            var sePoint = new UtmPoint(lowUtmPoint.Easting + cellSize, lowUtmPoint.Northing, lowUtmPoint.Zone);
            if (CheckIfPointInRing(cellIndexX, cellIndexY, rasterPointCache, multiPoint, sePoint, PointLocation.SE, index)) pointCount++;

            // Short-circuit: three corners inside the ring are enough.
            if (pointCount == 3) return pointCount;

            // for concave polygons: mid-point of bounding box mid-lines
            var midPoint = new UtmPoint(lowUtmPoint.Easting + cellSize / 2, lowUtmPoint.Northing + cellSize / 2, lowUtmPoint.Zone);
            // The centre belongs to this cell alone, so it is tested directly without the cache;
            // it catches a ring that covers the middle of a cell while missing corners.
            if (IsPointOnOrInsideRing(midPoint, multiPoint))
            {
                pointCount++;
            }

            return pointCount;
        }

        /*
        * Checks to see if all corners and the centre of the rectangle are in the interior ring
        */
        private int CountPointsInInteriorRing(UtmPoint lowUtmPoint, double cellSize, int cellIndexX, int cellIndexY, RasterPointCache rasterPointCache, UtmMultipoint multiPoint, int index)
        {
            // There is no early return here, because the caller needs a full count of five to
            // treat the cell as lying in the hole.
            var pointCount = 0;

            // top left
            var nwPoint = new UtmPoint(lowUtmPoint.Easting, lowUtmPoint.Northing + cellSize, lowUtmPoint.Zone);
            if (CheckIfPointInRing(cellIndexX, cellIndexY, rasterPointCache, multiPoint, nwPoint, PointLocation.NW, index)) pointCount++;

            //top right
            var nePoint = new UtmPoint(lowUtmPoint.Easting + cellSize, lowUtmPoint.Northing + cellSize, lowUtmPoint.Zone);
            if (CheckIfPointInRing(cellIndexX, cellIndexY, rasterPointCache, multiPoint, nePoint, PointLocation.NE, index)) pointCount++;

            //bottom left
            var swPoint = lowUtmPoint;
            if (CheckIfPointInRing(cellIndexX, cellIndexY, rasterPointCache, multiPoint, swPoint, PointLocation.SW, index)) pointCount++;

            //bottom right
            var sePoint = new UtmPoint(lowUtmPoint.Easting + cellSize, lowUtmPoint.Northing, lowUtmPoint.Zone);
            if (CheckIfPointInRing(cellIndexX, cellIndexY, rasterPointCache, multiPoint, sePoint, PointLocation.SE, index)) pointCount++;

            // for concave polygons: mid-point of bounding box mid-lines
            var midPoint = new UtmPoint(lowUtmPoint.Easting + cellSize / 2, lowUtmPoint.Northing + cellSize / 2, lowUtmPoint.Zone);
            if (IsPointOnOrInsideRing(midPoint, multiPoint))
            {
                pointCount++;
            }

            return pointCount;
        }

        private bool CheckIfPointInRing(int cellIndexX, int cellIndexY, RasterPointCache rasterPointCache, UtmMultipoint multiPoint, UtmPoint swPoint, PointLocation pointLocation, int index)
        {
            // Null means this corner has not yet been tested for this ring. The result is stored
            // so that later cells sharing the corner read it back. The parameter named swPoint
            // holds whichever corner is being tested.
            var pointTest = rasterPointCache.GetValue(cellIndexX, cellIndexY, index, pointLocation);

            if (pointTest == null)
            {
                var result = IsPointOnOrInsideRing(swPoint, multiPoint);
                rasterPointCache.AddValue(cellIndexX, cellIndexY, index, pointLocation, result);
                return result;
            }

            return pointTest.Value;
        }

        private bool IsPointOnOrInsideRing(UtmPoint point, UtmMultipoint multiPoint)
        {
            // Points on the boundary count as inside.
            return _ringCalculator.IsPointInsideRing(point, multiPoint) || _ringCalculator.IsPointOnRing(point, multiPoint);
        }
    }
}
