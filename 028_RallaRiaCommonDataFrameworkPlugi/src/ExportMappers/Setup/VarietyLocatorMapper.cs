/*
 * Converts a variety locator into a raster layer. The bounding box and variety data are mapped
 * first, and the first geometry is taken as a raster grid or converted from a polygon. A new grid
 * layer with the same column and row count over the bounding box is then filled cell by cell with
 * each cell's product alias byte, and the locator's metadata is copied onto the layer. Missing
 * inputs give null, and any failure is rethrown as an EntityMappingException carrying the
 * locator's Id and name.
 */
using RallaRia.CommonDataFramework.ObjectModel.Exceptions;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.ObjectModel.Utilities.Spatial;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Spatial;
using System;
using System.Linq;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    public class VarietyLocatorMapper : IVarietyLocatorMapper
    {
        private readonly IRcdModelFactory _factory;
        private readonly IMbrMapper _mbrMapper;
        private readonly IVarietyDataMapper _varietyDataMapper;
        /// <summary>
        /// Static, so every constructor call replaces the converter that the static
        /// GetCdfRasterGrid uses for all instances.
        /// </summary>
        private static IPolygonConverter _polygonConverter;

        public VarietyLocatorMapper(IRcdModelFactory factory)
            : this(factory, new MbrMapper(factory), new VarietyDataMapper(factory), new PolygonConverter())
        {
        }

        public VarietyLocatorMapper(IRcdModelFactory factory, IMbrMapper mbrMapper, IVarietyDataMapper varietyDataMapper, IPolygonConverter polygonConverter)
        {
            _factory = factory;
            _mbrMapper = mbrMapper;
            _varietyDataMapper = varietyDataMapper;
            _polygonConverter = polygonConverter;
        }

        public IVarietyLocatorLayer Map(VarietyLocator varietyLocator)
        {
            try
            {
                var mbr = _mbrMapper.Map(varietyLocator.Mbr);
                var rcdVarietyData = _varietyDataMapper.Map(varietyLocator.Varieties);

                // Both mappers run before this check. An empty variety list also ends here,
                // because the data mapper returns null for it.
                if (mbr == null || rcdVarietyData == null ||
                    varietyLocator.GeometryCollection == null)
                {
                    return null;
                }

                var rcdVarietyLocatorLayer = _factory.CreateVarietyLocatorLayer(varietyLocator.Id, mbr, rcdVarietyData);

                RasterGrid cdfRasterGrid = GetCdfRasterGrid(varietyLocator);
                // The cell counts come from the source grid, so PopulateSpatialLayer can index
                // both grids with the same column and row.
                DefRasterGridLayer eicRasterGrid = new DefRasterGridLayer(GetMbrAsExtent(varietyLocator), cdfRasterGrid.NumberOfColumns, cdfRasterGrid.NumberOfRows);

                // The spatial value must be attached before populating, because each cell write
                // goes through varietyData.SpatialValue once the grid's current cell is set.
                rcdVarietyData.SpatialValue = eicRasterGrid.AddSpatialValueInt32();
                PopulateSpatialLayer(cdfRasterGrid, eicRasterGrid, rcdVarietyData);

                rcdVarietyLocatorLayer.Data = rcdVarietyData;
                rcdVarietyLocatorLayer.LastModified = varietyLocator.LastModified.GetValueOrDefault();
                rcdVarietyLocatorLayer.FieldID = varietyLocator.TaggedEntity.Id;
                rcdVarietyLocatorLayer.RasterLayer = eicRasterGrid;

                if (varietyLocator.SignalType != null)
                {
                    rcdVarietyLocatorLayer.SignalType = varietyLocator.SignalType;
                }

                if (!string.IsNullOrEmpty(varietyLocator.SourceNode))
                {
                    // A SourceNode that is not a GUID makes Guid.Parse throw, and the catch below
                    // turns that into an EntityMappingException.
                    rcdVarietyLocatorLayer.HostID = Guid.Parse(varietyLocator.SourceNode);
                }

                return rcdVarietyLocatorLayer;
            }
            catch (Exception ex)
            {
                throw new EntityMappingException(varietyLocator.Id.ToString(), varietyLocator.Name, EntityType.VarietyLocator, ex.Message, ex);
            }
        }

        private void PopulateSpatialLayer(RasterGrid cdfRasterGrid, DefRasterGridLayer eicRasterGrid, IVarietyData varietyData)
        {
            // The source grid is held as a list of columns of cells, so a cell is reached as
            // columns[col].Cells[row].
            var columns = cdfRasterGrid.EnumerableRasterGrid?.ToList();

            // Row-major walk: with 2 columns and 3 rows, the (col,row) cells are visited as (0,0),
            // (1,0), (0,1), (1,1), (0,2), (1,2).
            for (int row = 0; row < cdfRasterGrid.NumberOfRows; row++)
            {
                for (int col = 0; col < cdfRasterGrid.NumberOfColumns; col++)
                {
                    eicRasterGrid.SetCurrentCell(col, row);

                    var productId = columns[col].Cells[row].ProductId;
                    // Cells with no product are skipped without a write.
                    if (productId != null)
                    {
                        ((ISpatialValueInt32)varietyData.SpatialValue).Value = varietyData.ProductAliasMap[productId.Value];
                    }
                }
            }
        }

        private static RasterGrid GetCdfRasterGrid(VarietyLocator varietyLocator)
        {
            // Only the first geometry is used. Any shape that is not a raster grid goes through
            // the polygon converter together with the locator's bounding box and varieties.
            var geometry = varietyLocator.GeometryCollection.First();
            if (geometry.GeometryType == GeometryType.RasterGrid)
            {
                return geometry.Shape as RasterGrid;
            }

            return _polygonConverter.ConvertPolygonToRasterGrid(geometry.Shape as Polygon, varietyLocator.Mbr, varietyLocator.Varieties);
        }

        private static DefSpatialExtent GetMbrAsExtent(VarietyLocator varietyLocator)
        {
            DefSpatialExtent eicExtent = new DefSpatialExtent();
            // The bounding box edges are passed in the order north, south, east, west.
            eicExtent.Set(varietyLocator.Mbr.North, varietyLocator.Mbr.South, varietyLocator.Mbr.East, varietyLocator.Mbr.West);
            return eicExtent;
        }
    }
}
