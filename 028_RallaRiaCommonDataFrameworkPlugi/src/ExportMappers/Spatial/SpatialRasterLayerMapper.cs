/*
 * Turns a prescription layer into a raster grid layer whose Int32 cell values are indexes into the
 * prescription's rate list. The grid comes either from rasterizing a polygon through the polygon
 * converter or straight from a raster grid shape. Each cell is then visited column by column, and
 * the finished spatial value is also stored on the prescription data.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.ObjectModel.Utilities.Spatial;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;
using RallaRia.Representation.RepresentationSystem;
using System;
using System.Linq;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Spatial
{
    public class SpatialRasterLayerMapper : ISpatialRasterLayerMapper
    {
        private readonly IExtentMapper _extentMapper;
        private readonly IPolygonConverter _polygonConverter;

        public SpatialRasterLayerMapper() : this(new ExtentMapper(), new PolygonConverter())
        {
        }

        public SpatialRasterLayerMapper(IExtentMapper extentMapper, IPolygonConverter polygonConverter)
        {
            _extentMapper = extentMapper;
            _polygonConverter = polygonConverter;
        }

        public ISpatialRasterLayer Map(PrescriptionLayer prescriptionLayer, IPrescriptionData prescriptionData)
        {
            var rasterGrid = GetRasterGrid(prescriptionLayer, prescriptionData);
            // A null grid means the first shape was neither a polygon nor a raster grid, so
            // nothing is built and the prescription data keeps its spatial value.
            if (rasterGrid == null)
            {
                return null;
            }

            var spatialPlane = new DefRasterGridLayer(_extentMapper.Map(prescriptionLayer.Mbr, prescriptionLayer.TargetUnitOfMeasure), rasterGrid.NumberOfColumns,
                                                             rasterGrid.NumberOfRows);

            ISpatialValueInt32 spatialValue = spatialPlane.AddSpatialValueInt32();
            var rasterGridColumns = rasterGrid.EnumerableRasterGrid?.ToList();
            // Columns are indexed by x and each column's cells by y, so the grid's column and row
            // counts must match its stored cells.
            for (int x = 0; x < rasterGrid.NumberOfColumns; x++)
            {
                for (int y = 0; y < rasterGrid.NumberOfRows; y++)
                {                    
                    spatialPlane.SetCurrentCell(x, y);
                    RasterGridCell cell = rasterGridColumns[x].Cells[y];
                    // 255 marks a cell with no values.
                    int valueIndex = 255;
                    if (cell.Values.Any())
                    {
                        double value = cell.Values.First().SourceValue;
                        // Only the first value counts; for example, 2.5 with RxRates [1.0, 2.5]
                        // gives index 1.
                        valueIndex = prescriptionData.RxRates.IndexOf(value);
                    }
                    spatialValue.Value = valueIndex;
                }
            }
            prescriptionData.SpatialValue = spatialValue;
            return spatialPlane;
        }

        private RasterGrid GetRasterGrid(PrescriptionLayer prescriptionLayer, IPrescriptionData prescriptionData)
        {
            // Only the first geometry's shape is considered.
            var polygon = prescriptionLayer.GeometryCollection.First().Shape as Polygon;
            if (polygon != null)
            {
                return _polygonConverter.ConvertPolygonToRasterGrid(polygon, prescriptionLayer.Mbr, prescriptionData.RxRates.ToList());
            }

            return prescriptionLayer.GeometryCollection.First().Shape as RasterGrid;
        }
    }
}
