/*
 * Converts each variety locator in a setup model into an ADAPT variety reference layer. The public
 * Map keeps only locators that have geometry and builds one layer per locator. A locator with any
 * shape geometry becomes a shape layer. Otherwise, a locator with raster geometry becomes a raster
 * layer: its cell sizes are worked out in meters from the locator's bounding box, and each cell
 * holds the reference id of a crop variety product. Every layer gets its name, bounding polygon,
 * id, field link and last-modified time scope, using the injected sub-mappers and the shared
 * catalog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Common;
using AgGateway.ADAPT.ApplicationDataModel.ReferenceLayers;
using AgGateway.ADAPT.ApplicationDataModel.Representations;
using AgGateway.ADAPT.Representation.RepresentationSystem;
using AgGateway.ADAPT.Representation.RepresentationSystem.ExtensionMethods;
using AgGateway.ADAPT.Representation.UnitSystem;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.ObjectModel.Setup.Gis;
using ReferenceLayer = AgGateway.ADAPT.ApplicationDataModel.ReferenceLayers.ReferenceLayer;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class VarietyLocatorMapper : IVarietyLocatorMapper
    {
        private readonly IBoundingPolygonMapper _boundingPolygonMapper;
        private readonly IUniqueIdMapper _uniqueIdMapper;
        private readonly IShapeLookupMapper _shapeLookupMapper;
        private readonly IPointMapper _pointMapper;
        private readonly IFieldMapper _fieldMapper;
        private readonly ITimeScopeMapper _timeScopeMapper;
        private readonly ICropVarietyProductMapper _cropVarietyProductMapper;

        /// <summary>
        /// Wires in the default concrete sub-mappers; the other constructor lets callers supply
        /// their own.
        /// </summary>
        public VarietyLocatorMapper()
            : this(
                new BoundingPolygonMapper(), new UniqueIdMapper(), new ShapeLookupMapper(), new PointMapper(),
                new FieldMapper(), new TimeScopeMapper(), new CropVarietyProductMapper())
        {
        }

        public VarietyLocatorMapper(IBoundingPolygonMapper boundingPolygonMapper, IUniqueIdMapper uniqueIdMapper,
            IShapeLookupMapper shapeLookupMapper, IPointMapper pointMapper, IFieldMapper fieldMapper,
            ITimeScopeMapper timeScopeMapper, ICropVarietyProductMapper cropVarietyProductMapper)
        {
            _boundingPolygonMapper = boundingPolygonMapper;
            _uniqueIdMapper = uniqueIdMapper;
            _shapeLookupMapper = shapeLookupMapper;
            _pointMapper = pointMapper;
            _fieldMapper = fieldMapper;
            _timeScopeMapper = timeScopeMapper;
            _cropVarietyProductMapper = cropVarietyProductMapper;
        }

        /// <summary>
        /// Returns a deferred sequence, so each locator is only mapped when the caller enumerates
        /// the result. A null locator list gives an empty list; locators with a null geometry
        /// collection are dropped.
        /// </summary>
        public IEnumerable<ReferenceLayer> Map(ISetupModel setupModel, Catalog catalog)
        {
            if (setupModel.VarietyLocator == null)
            {
                return new List<ReferenceLayer>();
            }

            return setupModel
                .VarietyLocator
                .Where(v => v.GeometryCollection != null)
                .Select(x => Map(x, catalog, setupModel));
        }

        private ReferenceLayer Map(VarietyLocator varietyLocator, Catalog catalog, ISetupModel setupModel)
        {
            // Raster is the default: a locator with neither shape nor raster geometry still comes
            // back as an empty raster layer carrying the common fields set below.
            ReferenceLayer returnValue = new RasterReferenceLayer(); ;

            // If it's a shape grid, map as shape, otherwise default to raster
            if (varietyLocator.GeometryCollection.Any(x => x.GeometryType == GeometryType.Shape))
            {
                // Shape geometry takes precedence, so a locator holding both kinds is exported
                // only as a shape layer.
                returnValue = new ShapeReferenceLayer();
                ((ShapeReferenceLayer)returnValue).ShapeLookups = _shapeLookupMapper.Map(varietyLocator.GeometryCollection);
            }
            else if (varietyLocator.GeometryCollection.Any(x => x.GeometryType == GeometryType.Raster))
            {
                // Single throws if the collection holds more than one raster geometry.
                var rasterGrid = (RasterGrid)varietyLocator.GeometryCollection.Single(x => x.GeometryType == GeometryType.Raster).Shape;

                // Point is built as (west, south) and (east, north): longitude first.
                // The corners are projected to UTM so that the cell sizes come out in meters.
                var swCornerUtm = new Point(varietyLocator.Mbr.West.TargetValue, varietyLocator.Mbr.South.TargetValue)
                    .ToUtmPoint();
                var neCornerUtm = new Point(varietyLocator.Mbr.East.TargetValue, varietyLocator.Mbr.North.TargetValue)
                    .ToUtmPoint();

                // Cell sizes are the UTM extent divided by the grid counts; e.g. a 1000 m northing
                // span over 10 rows gives 100 m cells.
                var gridHeightMeters = (neCornerUtm.Northing - swCornerUtm.Northing) / rasterGrid.NumberOfRows;
                var gridWidthMeters = (neCornerUtm.Easting - swCornerUtm.Easting) / rasterGrid.NumberOfColumns;

                ((RasterReferenceLayer)returnValue).ColumnCount = rasterGrid.NumberOfColumns;
                ((RasterReferenceLayer)returnValue).RowCount = rasterGrid.NumberOfRows;
                ((RasterReferenceLayer)returnValue).Origin = _pointMapper.Map(rasterGrid.Origin);
                ((RasterReferenceLayer)returnValue).StringRasterValues = MapRasterStringValues(rasterGrid, varietyLocator.Varieties, catalog);
                ((RasterReferenceLayer)returnValue).CellHeight = new NumericRepresentationValue(
                    RepresentationInstanceList.vrNorthShiftComponent.ToModelRepresentation(),
                    new NumericValue(UnitSystemManager.GetUnitOfMeasure("m"), gridHeightMeters));
                ((RasterReferenceLayer)returnValue).CellWidth = new NumericRepresentationValue(
                    RepresentationInstanceList.vrEastShiftComponent.ToModelRepresentation(),
                    new NumericValue(UnitSystemManager.GetUnitOfMeasure("m"), gridWidthMeters));
            }

            // These fields are set for shape, raster and fallback layers alike.
            returnValue.Description = varietyLocator.Name;
            returnValue.BoundingPolygon = _boundingPolygonMapper.Map(varietyLocator.Mbr);
            returnValue.LayerType = ReferenceLayerTypeEnum.Variety;
            // The locator's Guid is carried as a unique id so the layer can be traced back to its
            // source.
            returnValue.Id.UniqueIds.Add(_uniqueIdMapper.Map<Guid>(varietyLocator.Id));
            // Left null when the tagged entity is not a field or the field cannot be mapped.
            returnValue.FieldIds = MapField(varietyLocator.TaggedEntity, catalog, setupModel);
            // The last-modified stamp becomes a time scope registered against the catalog.
            returnValue.TimeScopes.Add(_timeScopeMapper.Map(varietyLocator.LastModified, catalog, DateContextEnum.LastModified));
            return returnValue;
        }

        /// <summary>
        /// Gives a one-element list with the catalog reference id of the mapped field, or null if
        /// the entity is not a Field or the field mapper returns null.
        /// </summary>
        private List<int> MapField(UniqueEntity taggedEntity, Catalog catalog, ISetupModel setupModel)
        {
            var field = taggedEntity as Field;
            if (null == field)
            {
                return null;
            }

            var mappedField = _fieldMapper.Map(field, catalog, Context.Undefined, setupModel);
            if (null == mappedField)
            {
                return null;
            }

            return new List<int>
            {
                mappedField.Id.ReferenceId
            };
        }

        /// <summary>
        /// Builds one string raster whose cells hold the catalog reference id of each cell's
        /// product as text.
        /// </summary>
        private List<AgGateway.ADAPT.ApplicationDataModel.ReferenceLayers.RasterData<StringRepresentation, string>> MapRasterStringValues(
            RasterGrid rasterGrid,
            List<VarietyInfo> varietyInfos,
            Catalog catalog)
        {
            // A null variety list gives a null crop list, which is passed on to the product mapper
            // as is.
            var crops = varietyInfos?.Select(y => y.Variety).ToList();

            // Everything related to value grids is utilizing CropVarietyProducts
            var products = _cropVarietyProductMapper.Map(catalog, crops, Context.Undefined);

            var returnValue = new List<AgGateway.ADAPT.ApplicationDataModel.ReferenceLayers.RasterData<StringRepresentation, string>>();
            // The array is indexed column first, then row, matching the loops below.
            var data = new AgGateway.ADAPT.ApplicationDataModel.ReferenceLayers.RasterData<StringRepresentation, string>
            {
                Values = new string[rasterGrid.NumberOfColumns, rasterGrid.NumberOfRows]
            };
            // With zero rows or columns the empty array is still added, so the result always has
            // exactly one entry.
            if (rasterGrid.NumberOfColumns > 0 &&
                rasterGrid.NumberOfRows > 0)
            {
                // Each element of the enumerated grid is read as one column, whose Cells are
                // indexed by row.
                var grid = rasterGrid.EnumerableRasterGrid.ToList();

                for (int colIndex = 0; colIndex < rasterGrid.NumberOfColumns; colIndex++)
                {
                    var col = grid[colIndex].Cells;
                    for (int rowIndex = 0; rowIndex < rasterGrid.NumberOfRows; rowIndex++)
                    {
                        var cell = col[rowIndex];
                        // A cell without a product id becomes an empty string. Otherwise Single
                        // needs exactly one mapped product whose source id equals the cell's
                        // product id, and it throws if there is none or more than one.
                        var adaptValue = cell.ProductId.HasValue ?
                            products.Single(x => x.Id.FindRallaRiaId() == cell.ProductId)
                                .Id.ReferenceId.ToString() :
                            string.Empty;
                        data.Values[colIndex, rowIndex] = adaptValue;
                    }
                }
            }

            returnValue.Add(data);
            return returnValue;
        }
    }
}
