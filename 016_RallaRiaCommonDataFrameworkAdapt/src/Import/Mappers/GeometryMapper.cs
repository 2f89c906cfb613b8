/*
 * Converts ADAPT shapes, AB curves and raster data into the framework's setup Geometry objects.
 * Raster data is either prescription rates or product references per cell. Shape lookups are
 * dispatched by exact runtime type to polygon, multipolygon and multipoint handlers, and rings and
 * points go to the injected multipoint and point mappers. Raster inputs become a RasterGrid held
 * as a list of columns, each with one cell per row, so a cell is addressed as
 * grid[column].Cells[row]. The representation mapper only supplies the domain id attached to
 * prescription rate values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Guidance;
using AgGateway.ADAPT.ApplicationDataModel.Logistics;
using AgGateway.ADAPT.ApplicationDataModel.Prescriptions;
using AgGateway.ADAPT.ApplicationDataModel.ReferenceLayers;
using AgGateway.ADAPT.ApplicationDataModel.Shapes;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.AdaptMapper.Import.Converters;
using RallaRia.CommonDataFramework.AdaptMapper.Import.Representation;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.Representation.RepresentationSystem;
using MultiPoint = AgGateway.ADAPT.ApplicationDataModel.Shapes.MultiPoint;
using MultiPolygon = AgGateway.ADAPT.ApplicationDataModel.Shapes.MultiPolygon;
using Polygon = AgGateway.ADAPT.ApplicationDataModel.Shapes.Polygon;
using Product = AgGateway.ADAPT.ApplicationDataModel.Products.Product;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public class GeometryMapper : IGeometryMapper
    {
        /// <summary>
        /// The constructor sets these and nothing replaces them later. The multipoint mapper
        /// converts rings and multipoints, the point mapper converts origins and curve point lists,
        /// and the representation mapper resolves the prescription's loss-of-GPS representation.
        /// </summary>
        private readonly IMultipointMapper _multipointMapper;
        private readonly IPointMapper _pointMapper;
        private readonly IRepresentationMapper _representationMapper;

        public GeometryMapper()
            : this(new MultipointMapper(), new PointMapper(), new RepresentationMapper())
        {

        }

        public GeometryMapper(IMultipointMapper multipointMapper, IPointMapper pointMapper, IRepresentationMapper representationMapper)
        {
            _multipointMapper = multipointMapper;
            _pointMapper = pointMapper;
            _representationMapper = representationMapper;
        }

        /// <summary>
        /// Yields zero, one or several geometries per lookup. A multipolygon adds one per polygon,
        /// and a polygon or multipoint adds one. A lookup with a null shape or any other shape type
        /// adds nothing.
        /// </summary>
        public List<Geometry> Map(List<ShapeLookup> shapeLookups)
        {
            var result = new List<Geometry>();

            foreach (var shapeLookup in shapeLookups)
            {
                if (shapeLookup.Shape == null)
                    continue;
                // GetType() equality matches only the exact class, so a subclass of these shape
                // types falls through every branch and is skipped.
                if (shapeLookup.Shape.GetType() == typeof(MultiPolygon))
                {
                    result.AddRange(Map(shapeLookup.Shape as MultiPolygon));
                }
                if (shapeLookup.Shape.GetType() == typeof(Polygon))
                {
                    result.Add(Map(shapeLookup.Shape as Polygon));
                }
                if (shapeLookup.Shape.GetType() == typeof(MultiPoint))
                {
                    result.Add(Map(shapeLookup.Shape as MultiPoint));
                }
            }

            return result;
        }

        /// <summary>
        /// Returns null when the multipolygon or its polygon list is null. Otherwise it returns one
        /// entry per polygon, in order, each built with the same GPS source; a null polygon gives a
        /// null entry.
        /// </summary>
        public List<Geometry> Map(MultiPolygon multiPolygon, GpsSource gpsSource = null)
        {
            if (multiPolygon == null || multiPolygon.Polygons == null)
                return null;

            return multiPolygon.Polygons.Select(
                p => Map(p, gpsSource)).ToList();
        }

        private Geometry Map(Polygon polygon, GpsSource gpsSource = null)
        {
            if (polygon == null)
                return null;

            // The single exterior ring is wrapped in a one-element Exteriors list, while the
            // interior rings are mapped as a collection by the multipoint mapper.
            return new Geometry
            {
                GeometryType = ShapeTypeConverter.ConvertShapeType(polygon.Type),
                Shape = new ObjectModel.Setup.Polygon
                {
                    Interiors = _multipointMapper.Map(polygon.InteriorRings, gpsSource),
                    Exteriors = new List<ObjectModel.Setup.MultiPoint> { _multipointMapper.Map(polygon.ExteriorRing, gpsSource) }
                }
            };
        }

        private Geometry Map(MultiPoint multiPoint)
        {
            return _multipointMapper.Map(multiPoint).ToGeometry();
        }

        public List<Geometry> Map(List<AbCurve> abCurves)
        {
            return abCurves.Select(Map).ToList();
        }

        /// <summary>
        /// Only the first shape of the curve is used, so an empty Shape makes First throw
        /// InvalidOperationException. The result is always a Line carrying that shape's id.
        /// </summary>
        private Geometry Map(AbCurve abCurve)
        {
            return new Geometry
            {
                GeometryType = GeometryType.Line,
                Shape = new ObjectModel.Setup.MultiPoint
                {
                    Id = abCurve.Shape.First().Id,
                    IdSpecified = true,
                    Points = _pointMapper.Map(abCurve.Shape.First().Points)
                }
            };
        }

        /// <summary>
        /// Wraps the prescription as one RasterGrid geometry; cell values come from
        /// CreateRasterGrid, while dimensions and origin are copied straight across.
        /// </summary>
        public List<Geometry> Map(RasterGridPrescription rasterGridPrescription)
        {
            return new List<Geometry>
            {
                new RasterGrid
                {
                    Grid = CreateRasterGrid(rasterGridPrescription),
                    NumberOfRows = rasterGridPrescription.RowCount,
                    NumberOfColumns = rasterGridPrescription.ColumnCount,
                    Origin = _pointMapper.Map(rasterGridPrescription.Origin)
                }.ToGeometry()
            };
        }

        /// <summary>
        /// Always returns exactly one Grid geometry. Without string raster values the grid keeps
        /// its size and origin but has a null Grid list. With them, only the first string raster
        /// layer (index 0) is read, and its entries are resolved against the catalog's products.
        /// </summary>
        public List<Geometry> Map(RasterReferenceLayer rasterReferenceLayer, Catalog catalog)
        {
            var geometries = new List<Geometry>();
            var products = catalog.Products;

            var geometry = new Geometry
            {
                Shape = new RasterGrid
                {
                    NumberOfRows = rasterReferenceLayer.RowCount,
                    NumberOfColumns = rasterReferenceLayer.ColumnCount,
                    Origin = _pointMapper.Map(rasterReferenceLayer.Origin)
                },
                GeometryType = GeometryType.Grid
            };

            if (rasterReferenceLayer.StringRasterValues != null)
                ((RasterGrid)geometry.Shape).Grid = CreateRasterGrid(rasterReferenceLayer, 0, products);

            geometries.Add(geometry);

            return geometries;
        }

        private static List<RasterGridColumn> CreateRasterGrid(RasterReferenceLayer rasterReferenceLayer,
            int stringRasterValueIndex, List<Product> products)
        {
            // Pre-sizing guarantees that result[j].Cells[i] exists for every column j and row i
            // before the loops assign into it.
            var result = CreateColumnsAndRows(rasterReferenceLayer);

            for (var i = 0; i < rasterReferenceLayer.RowCount; i++)
            {
                for (var j = 0; j < rasterReferenceLayer.ColumnCount; j++)
                {
                    // The value array is indexed [column, row]; with ColumnCount 3 and RowCount 2,
                    // Values[2, 1] fills result[2].Cells[1]. Null or empty entries leave the cell
                    // without a ProductId.
                    var cropVarietyRefId = rasterReferenceLayer.StringRasterValues[stringRasterValueIndex].Values[j, i];
                    if (string.IsNullOrEmpty(cropVarietyRefId))
                        continue;

                    // The entry must parse as an integer, or Convert.ToInt32 throws
                    // FormatException. It must also match exactly one catalog product by
                    // ReferenceId, because Single throws when there are none or several.
                    result[j].Cells[i].ProductId = products.Single(x => x.Id.ReferenceId == Convert.ToInt32(cropVarietyRefId)).Id.FindRallaRiaId();
                }
            }

            return result;
        }

        private List<RasterGridColumn> CreateRasterGrid(RasterGridPrescription rasterGridPrescription)
        {
            // Computed once and shared by every cell, so all rate values carry the same domain id
            // and unit.
            var representation = _representationMapper.Map(rasterGridPrescription.LossOfGpsRate?.Representation);
            // The unit code comes from the first product lookup that has a unit; it is null when
            // none does or the lookup list is null.
            var unitOfMeasure = rasterGridPrescription.RxProductLookups?.FirstOrDefault(l => l.UnitOfMeasure != null)?.UnitOfMeasure?.Code;

            var rasterGridColumns = new List<RasterGridColumn>();

            for (var columnIndex = 0; columnIndex < rasterGridPrescription.ColumnCount; columnIndex++)
            {
                var rasterGridColumn = new RasterGridColumn
                {
                    Cells = new List<RasterGridCell>(),
                    Id = columnIndex
                };

                for (var rowIndex = 0; rowIndex < rasterGridPrescription.RowCount; rowIndex++)
                {
                    // Rates is a flat row-major array: with ColumnCount 4, column 1 of row 2 reads
                    // index 1 + 2 * 4 = 9.
                    var currentIndex = columnIndex + (rowIndex * rasterGridPrescription.ColumnCount);

                    // A missing or empty rate still adds a cell with an empty Values list. This
                    // keeps every column at exactly RowCount cells, so later rows stay at their
                    // own index.
                    if (rasterGridPrescription.Rates[currentIndex]?.RxRates == null || !rasterGridPrescription.Rates[currentIndex].RxRates.Any())
                    {
                        rasterGridColumn.Cells.Add(new RasterGridCell { Values = new List<VariableNumber>() });
                    }
                    else
                    {
                        // Only the first RxRate of a cell is kept; any further product rates are
                        // dropped.
                        var rate = rasterGridPrescription.Rates[currentIndex].RxRates.First().Rate;
                        var rasterGridCell = new RasterGridCell
                        {
                            Values = new List<VariableNumber>
                            {
                                new VariableNumber(representation.DomainId, unitOfMeasure, rate)
                            }
                        };
                        rasterGridColumn.Cells.Add(rasterGridCell);
                    }
                }

                rasterGridColumns.Add(rasterGridColumn);
            }
            return rasterGridColumns;
        }

        /// <summary>
        /// Builds the empty ColumnCount-by-RowCount shell for the reference-layer grid; unlike the
        /// prescription path, these columns get no Id.
        /// </summary>
        private static List<RasterGridColumn> CreateColumnsAndRows(RasterReferenceLayer rasterReferenceLayer)
        {
            var rasterGridColumns = new List<RasterGridColumn>();

            for (var j = 0; j < rasterReferenceLayer.ColumnCount; j++)
            {
                var rasterGridColumn = new RasterGridColumn { Cells = new List<RasterGridCell>() };

                for (var i = 0; i < rasterReferenceLayer.RowCount; i++)
                {
                    rasterGridColumn.Cells.Add(new RasterGridCell());
                }

                rasterGridColumns.Add(rasterGridColumn);
            }

            return rasterGridColumns;
        }
    }
}
