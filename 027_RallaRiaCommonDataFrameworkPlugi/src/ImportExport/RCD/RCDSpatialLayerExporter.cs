/*
 * Writes spatial layers to files through ShapeWriter, ColumnWriter and RasterGridWriter. Shape
 * layers are walked shape by shape, part by part and point by point, and each point gets a slope
 * as its third value from a pluggable extractor. After the geometry, one value per shape is
 * written for each data plane. Raster layers get a grid header, then one value per cell for each
 * data plane. The layer, shape and part cursors are shared state, so every walk resets them first,
 * and each writer is opened with counts that the later writes must match.
 */
using System.Collections.Generic;
using System.IO;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Processor;
using RallaRia.Representation.UnitSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.ImportExport.RCD
{
    public static class RCDSpatialLayerExporter
    {
        /// <summary>
        /// Handles a slope given as one double. The extractor below reads it at every point during
        /// the walk.
        /// </summary>
        public static void ExportShapeLayer(string filePathName, ISpatialShapeLayer shapeLayer,
                                                    DataPlaneDefinition[] dataPlaneDefinitions,
                                                    SpatialShapeLayerType spatialShapeLayerType, bool processSlope,
                                                    ref ISpatialValueDouble slope)
        {
            // Casts straight to ISpatialValueDouble and reads Value on every call. The newShape
            // flag is not used here.
            GetSlopeValue slopeExtractor = (spatialValue, newShape) => (float) ((ISpatialValueDouble) spatialValue).Value;

            ISpatialValue slopeValue = slope;
            ExportShapeLayer(filePathName, shapeLayer, dataPlaneDefinitions, processSlope, ref slopeValue,
                             slopeExtractor);
        }

        /// <summary>
        /// Handles a slope given as a byte array per shape. The array is read as a run of 4-byte
        /// floats, one for each point of the shape in walk order. For example, a shape with 3
        /// points uses 12 bytes over three ReadSingle calls.
        /// </summary>
        public static void ExportShapeLayer(string filePathName, ISpatialShapeLayer shapeLayer,
                                                    DataPlaneDefinition[] dataPlaneDefinitions,
                                                    SpatialShapeLayerType spatialShapeLayerType, bool processSlope,
                                                    ref ISpatialValueByteArray slope)
        {
            // Captured by the lambda, so the reader keeps its position across the points of one
            // shape.
            BinaryReader reader = null;

            GetSlopeValue slopeExtractor = (spatialValue, newShape) =>
                                  {
                                      ISpatialValueByteArray byteArraySlope = (ISpatialValueByteArray) spatialValue;
                                      if (newShape)
                                      {
                                          // Closes the previous shape's reader before the next
                                          // shape's bytes are opened.
                                          if (reader != null)
                                          {
                                              reader.Close();
                                              reader = null;
                                          }
                                          // If the value is not valid, the reader stays null and
                                          // every point of this shape gets slope 0.
                                          if (byteArraySlope.IsValid())
                                          {
                                              MemoryStream memoryStream = new MemoryStream(byteArraySlope.Value);
                                              reader = new BinaryReader(memoryStream);
                                          }
                                      }
                                      if (reader == null)
                                      {
                                          return 0;
                                      }
                                      // ReadSingle throws EndOfStreamException when fewer than 4
                                      // bytes remain, so the array must hold at least one float
                                      // per point.
                                      return reader.ReadSingle();
                                  };

            ISpatialValue slopeValue = slope;
            ExportShapeLayer(filePathName, shapeLayer, dataPlaneDefinitions, processSlope, ref slopeValue,
                             slopeExtractor);
        }

        /// <summary>
        /// Both writers are opened on the same filePathName. Each data plane becomes one column of
        /// CellRowCount*CellColumnCount values.
        /// </summary>
        public static void ExportRasterLayer(string filePathName, ISpatialRasterLayer rasterLayer,
                                                     DataPlaneDefinition[] dataPlaneDefinitions)
        {
            RasterGridWriter rasterGridWriter = new RasterGridWriter();
            SpatialExtent spatialExtent = GetSpatialExtent(rasterLayer);
            SpatialRasterGridLayer spatialRasterGridLayer = new SpatialRasterGridLayer(rasterLayer.CellRowCount,
                                                                                       rasterLayer.CellColumnCount,
                                                                                       spatialExtent);
            rasterGridWriter.Open(filePathName, spatialRasterGridLayer);

            ColumnWriter columnWriter = new ColumnWriter();
            columnWriter.Open(filePathName, false, dataPlaneDefinitions.Length);

            foreach (var dataPlaneDefinition in dataPlaneDefinitions)
            {
                columnWriter.WriteColumn(dataPlaneDefinition.ColumnID, dataPlaneDefinition.SpatialColumnType,
                                         rasterLayer.CellRowCount*rasterLayer.CellColumnCount);
                // Rows are the outer loop and columns the inner, so the value for (row, column) is
                // at index row*CellColumnCount+column. For example, a 2x3 grid writes row 0
                // columns 0 to 2, then row 1 columns 0 to 2.
                for (int row = 0; row < rasterLayer.CellRowCount; row++)
                {
                    for (int column = 0; column < rasterLayer.CellColumnCount; column++)
                    {
                        // The argument order is column then row. WriteShapeValue is called once
                        // the layer sits on that cell.
                        rasterLayer.SetCurrentCell(column, row);
                        dataPlaneDefinition.WriteShapeValue(columnWriter);
                    }
                }
            }

            columnWriter.Close();
            rasterGridWriter.Close();
        }

        /// <summary>
        /// Sets the target unit of all four bounds to the unit registered as "arcdeg", then reads
        /// TargetValue, so the extent is given to the grid writer in that unit. The constructor
        /// takes North, South, East, West in that order.
        /// </summary>
        private static SpatialExtent GetSpatialExtent(ISpatialRasterLayer rasterLayer)
        {
            ISpatialExtent spatialExtent = rasterLayer.Extent;
            UnitOfMeasure unitOfMeasure = UnitSystemManager.Instance.UnitOfMeasures["arcdeg"];
            spatialExtent.North.SetTarget(unitOfMeasure);
            spatialExtent.South.SetTarget(unitOfMeasure);
            spatialExtent.East.SetTarget(unitOfMeasure);
            spatialExtent.West.SetTarget(unitOfMeasure);
            return new SpatialExtent(rasterLayer.Extent.North.TargetValue, rasterLayer.Extent.South.TargetValue, rasterLayer.Extent.East.TargetValue, rasterLayer.Extent.West.TargetValue);
        }

        /// <summary>
        /// Uses the single-part export, with no splitting on markers.
        /// </summary>
        public static void ExportShapeAsPoints(string filePathName, ISpatialShapeLayer shapeLayer, ref ISpatialValueDouble slope)
        {
            ExportShapeAsPoints(filePathName, shapeLayer, ref slope, false);
        }

        /// <summary>
        /// When the flag is true, marker points split the data into several shapes and parts.
        /// Otherwise every point goes into one part of one shape.
        /// </summary>
        public static void ExportShapeAsPoints(string filePathName, ISpatialShapeLayer shapeLayer, ref ISpatialValueDouble slope, bool addExtraPointAtEndOfShape)
        {
            if (addExtraPointAtEndOfShape)
            {
                WriteMultiPartMultiPointWithShapeIdentifer(filePathName, shapeLayer, slope);
            }
            else
            {
                ExportSinglePartMultiPoints(filePathName, shapeLayer, ref slope);
            }
        }

        /// <summary>
        /// Returns 0 when the slope is null or not valid, otherwise its value narrowed to float.
        /// </summary>
        private static float GetSlopeValue(ISpatialValueDouble slope)
        {
            float slopeValue = 0;
            if (slope != null && slope.IsValid())
            {
                slopeValue = (float) slope.Value;
            }
            return slopeValue;
        }

        /// <summary>
        /// Builds shape → part → point lists, split by marker values. A point whose source X and Y
        /// both round to -999.9 starts a new shape list and is not added. The break also skips the
        /// rest of that part. A slope that rounds to 999.9 starts a new part, and that point
        /// becomes its first entry.
        /// </summary>
        private static void WriteMultiPartMultiPointWithShapeIdentifer(string filePathName, ISpatialShapeLayer shapeLayer, ISpatialValueDouble slope)
        {
            List<List<List<SpatialPoint>>> shapeList = new List<List<List<SpatialPoint>>>();
            List<List<SpatialPoint>> shapes = new List<List<SpatialPoint>>(16);
            List<SpatialPoint> pointList = new List<SpatialPoint>(16);
            shapeList.Add(shapes);
            shapeLayer.ResetShapeCursor();
            while (shapeLayer.MoveToNextShape())
            {
                IShape shape = shapeLayer.CurrentShape;
                shape.ResetPartCursor();
                while (shape.MoveToNextPart())
                {
                    IPart part = shape.CurrentPart;
                    part.ResetPointCursor();
                    while (part.MoveToNextPoint())
                    {
                        IPoint point = part.CurrentPoint;
                        float slopeValue = GetSlopeValue(slope);
                        SpatialPoint spatialPoint = new SpatialPoint(point.X.TargetValue, point.Y.TargetValue, slopeValue);
                        //since the distance values are negative for x and y then we need to parse out at -999.9 instead of using Double.MinValue, rounding each value to 1 decimal
                        if (System.Math.Round(point.X.SourceValue, 1) == -999.9 && System.Math.Round(point.Y.SourceValue, 1) == -999.9)
                        {
                            shapes = new List<List<SpatialPoint>>(16);
                            shapeList.Add(shapes);
                            break;
                        }
                        //since range of slope values goes from 1.1 --> 99.9 we need to parse out at 999.9 instead of using float.minvale
                        if (System.Math.Round(slopeValue, 1) == 999.9)
                        {
                            pointList = new List<SpatialPoint>(16);
                            shapes.Add(pointList);
                        }
                        pointList.Add(spatialPoint);
                    }
                }
            }
            // Drops the last shape list if no parts were added to it, such as the one opened after
            // a trailing -999.9 marker. Only that final list is checked.
            if (shapes.Count == 0)
            {
                shapeList.Remove(shapes);
            }
            WriteShapeDataToFile(filePathName, shapeList);
        }

        /// <summary>
        /// Merges every point of every shape and part into a single part of a single shape, with
        /// the slope read per point.
        /// </summary>
        private static void ExportSinglePartMultiPoints(string filePathName, ISpatialShapeLayer shapeLayer, ref ISpatialValueDouble slope)
        {
            List<SpatialPoint> pointList = new List<SpatialPoint>();
            shapeLayer.ResetShapeCursor();
            while (shapeLayer.MoveToNextShape())
            {
                IShape shape = shapeLayer.CurrentShape;
                shape.ResetPartCursor();
                while (shape.MoveToNextPart())
                {
                    IPart part = shape.CurrentPart;
                    part.ResetPointCursor();
                    while (part.MoveToNextPoint())
                    {
                        IPoint point = part.CurrentPoint;
                        float slopeValue = GetSlopeValue(slope);
                        SpatialPoint spatialPoint = new SpatialPoint(point.X.TargetValue, point.Y.TargetValue, slopeValue);
                        pointList.Add(spatialPoint);
                    }
                }
            }
            WriteShapeDataToFile(filePathName, new List<List<List<SpatialPoint>>> { new List<List<SpatialPoint>> { pointList } });
        }

        /// <summary>
        /// Open receives the shape count, WriteShape the part count and WritePart the point count.
        /// Each count is taken from the list it precedes, so it matches the writes that follow.
        /// </summary>
        private static void WriteShapeDataToFile(string filePathName, List<List<List<SpatialPoint>>> shapeList)
        {
            ShapeWriter shapeWriter = new ShapeWriter();
            shapeWriter.Open(filePathName, false, shapeList.Count);
            foreach (List<List<SpatialPoint>> shape in shapeList)
            {
                shapeWriter.WriteShape(shape.Count);
                foreach (List<SpatialPoint> part in shape)
                {
                    shapeWriter.WritePart(part.Count);
                    foreach (SpatialPoint spatialPoint in part)
                    {
                        shapeWriter.WritePoint(spatialPoint);
                    }
                }
            }
            shapeWriter.Close();
        }

        /// <summary>
        /// Writes the geometry and then the columns. The shape count, each shape's PartCount and
        /// each part's Count are written before their contents. When processSlope is false, every
        /// point gets slope 0 and the extractor is never called.
        /// </summary>
        private static void ExportShapeLayer(string filePathName, ISpatialShapeLayer shapeLayer,
                                             DataPlaneDefinition[] dataPlaneDefinitions, bool processSlope,
                                             ref ISpatialValue slope, GetSlopeValue slopeExtractor)
        {
            ShapeWriter shapeWriter = new ShapeWriter();
            shapeWriter.Open(filePathName, false, shapeLayer.ShapeCount);
            shapeLayer.ResetShapeCursor();
            while (shapeLayer.MoveToNextShape())
            {
                // True only for the first point of each shape, so an extractor can reset per-shape
                // state, such as the byte-array reader.
                bool newShape = true;
                IShape shape = shapeLayer.CurrentShape;
                shapeWriter.WriteShape(shape.PartCount);
                shape.ResetPartCursor();
                while (shape.MoveToNextPart())
                {
                    IPart part = shape.CurrentPart;
                    shapeWriter.WritePart(part.Count);
                    part.ResetPointCursor();
                    while (part.MoveToNextPoint())
                    {
                        IPoint point = part.CurrentPoint;
                        SpatialPoint spatialPoint;
                        if (processSlope)
                        {
                            // The ISpatialValue passed in is read by the extractor at each point.
                            float convertedSlope = slopeExtractor(slope, newShape);
                            spatialPoint = new SpatialPoint(point.X.TargetValue, point.Y.TargetValue, convertedSlope);
                        }
                        else
                        {
                            spatialPoint = new SpatialPoint(point.X.TargetValue, point.Y.TargetValue, 0);
                        }
                        shapeWriter.WritePoint(spatialPoint);
                        newShape = false;
                    }
                }
            }
            shapeWriter.Close();
            // Runs after the shape writer is closed, so column data follows the complete geometry.
            WriteColumnDefinitions(filePathName, shapeLayer, dataPlaneDefinitions);
        }

        /// <summary>
        /// Writes nothing when dataPlaneDefinitions is null. Otherwise each data plane becomes one
        /// column with one value per shape.
        /// </summary>
        private static void WriteColumnDefinitions(string filePathName, ISpatialShapeLayer shapeLayer,
                                                    DataPlaneDefinition[] dataPlaneDefinitions)
        {
            if (dataPlaneDefinitions != null)
            {
                ColumnWriter columnWriter = new ColumnWriter();
                columnWriter.Open(filePathName, false, dataPlaneDefinitions.Length);

                foreach (var dataPlaneDefinition in dataPlaneDefinitions)
                {
                    columnWriter.WriteColumn(dataPlaneDefinition.ColumnID, dataPlaneDefinition.SpatialColumnType,
                                             shapeLayer.ShapeCount);
                    // The cursor is reset for each data plane, because the previous plane's walk
                    // left it at the end.
                    shapeLayer.ResetShapeCursor();
                    while (shapeLayer.MoveToNextShape())
                    {
                        dataPlaneDefinition.WriteShapeValue(columnWriter);
                    }
                }

                columnWriter.Close();
            }
        }
    }
}
