using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Geometry;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.ImportExport.RCD;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Parsers.RCD.Log;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Processor;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.Representation.UnitSystem;
using Xunit;
using SpatialLayerType = RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Processor.SpatialLayerType;
using ShapefileIO = RallaRia.CommonDataFramework.Plugins.ShapefileIO;

namespace Tests
{
    public class SpatialToolsTests
    {
        private static UnitOfMeasure Uom(string code) => UnitSystemManager.Instance.UnitOfMeasures[code];

        [Fact]
        public void PointLayerWithValuesIsExportedAndImportedBack()
        {
            var points = new[] { (x: -93.125, y: 41.5, elevation: 300.25, passes: 3, slope: 1.5, signal: DefinedTypeEnumerationInstanceList.dtiSignalTypeRTK),
                (x: -93.25, y: 41.625, elevation: 310.5, passes: 7, slope: 2.25, signal: (EnumerationMember)null) };
            var layer = new DefPointShapeLayer(Uom("arcdeg"), Uom("arcdeg"));
            var elevation = layer.AddSpatialValueRepresentationNumber(RepresentationInstanceList.vrElevation, Uom("m"), Uom("m"));
            var passes = layer.AddSpatialValueInt32();
            ISpatialValueDouble slope = layer.AddSpatialValueDouble();
            var signal = layer.AddSpatialValueDefinedType(RepresentationInstanceList.dtSignalType);
            foreach (var p in points)
            {
                layer.NewShape().NewPart().NewPoint().SetXY(p.x, p.y);
                elevation.Value = new VariableNumber(RepresentationInstanceList.vrElevation, Uom("m"), p.elevation);
                passes.Value = p.passes;
                slope.Value = p.slope;
                signal.Value = p.signal == null ? null : new DefinedTypeValue(p.signal);
            }
            string path = Path.Combine(Child.NewFolder(), "points.shp");
            RCDSpatialLayerExporter.ExportShapeLayer(path, layer, new[] { DataPlaneDefinition.CreateDataPlane(elevation, "ELEV"), DataPlaneDefinition.CreateDataPlane(passes, "PASS"), DataPlaneDefinition.CreateDataPlane(signal, "SIG") },
                SpatialShapeLayerType.point, true, ref slope);

            var planes = new DataPlaneDefinition[] { new DataPlaneDefinitionInt32("PASS"), new DataPlaneDefinitionVariableRepresentation("ELEV", Uom("m"), Uom("m"), RepresentationInstanceList.vrElevation),
                new DataPlaneDefinitionDefinedTypeRepresentation("SIG", RepresentationInstanceList.dtSignalType) };
            ISpatialValueDouble importedSlope = null;
            var imported = RCDSpatialLayerImporter.ImportShapeLayer(path, planes, SpatialShapeLayerType.point, true, ref importedSlope);

            Assert.Equal(2, imported.ShapeCount);
            imported.ResetShapeCursor();
            foreach (var p in points)
            {
                Assert.True(imported.MoveToNextShape());
                var point = (IPoint)imported.CurrentShape;
                Assert.Equal(p.x, point.X.SourceValue);
                Assert.Equal(p.y, point.Y.SourceValue);
                Assert.Equal(p.passes, ((ISpatialValueInt32)planes[0].SpatialValue).Value);
                Assert.Equal(p.elevation, ((ISpatialValueRepresentationNumber)planes[1].SpatialValue).Value.SourceValue);
                Assert.Equal(p.slope, importedSlope.Value);
                var importedSignal = (ISpatialValueDefinedType)planes[2].SpatialValue;
                Assert.Equal(p.signal != null, importedSignal.IsValid());
                Assert.Same(p.signal, importedSignal.Value?.EnumerationMember);
            }
            Assert.False(imported.MoveToNextShape());
        }

        [Fact]
        public void MultiPointExtentSpansItsPoints()
        {
            var shape = new DefMultiPointMShapeStandAlone(Uom("arcdeg"));
            shape.NewPart().NewPoint().SetXY(-93.5, 41.75);
            shape.NewPart().NewPoint().SetXY(-93.0, 41.5);
            var extent = shape.Extent;
            Assert.Equal((41.75, 41.5, -93.0, -93.5), (extent.North.SourceValue, extent.South.SourceValue, extent.East.SourceValue, extent.West.SourceValue));
        }

        [Fact]
        public void SlantedSegmentCrossesAVerticalOrHorizontalOneWithFractionalCoordinates()
        {
            var slanted = new MyLine(new MyPoint(-94, 41.1), new MyPoint(-92.9, 41.7));
            var vertical = new MyLine(new MyPoint(-93.3, 41), new MyPoint(-93.3, 42));
            var horizontal = new MyLine(new MyPoint(-94, 41.3), new MyPoint(-92, 41.3));
            Assert.Equal(-93.3, MyLine.GetIntersection(vertical, slanted).X);
            Assert.Equal(-93.3, MyLine.GetIntersection(slanted, vertical).X);
            Assert.Equal(41.3, MyLine.GetIntersection(horizontal, slanted).Y);
            Assert.True(double.IsNaN(MyLine.GetIntersection(vertical, new MyLine(new MyPoint(-93, 41), new MyPoint(-93, 42))).X));
        }

        [Fact]
        public void RasterLayerIsExportedAndImportedBackCellByCell()
        {
            var extent = new DefSpatialExtent
            {
                North = new VariableNumber(RepresentationInstanceList.vrLatitude, "arcdeg", 41.75),
                South = new VariableNumber(RepresentationInstanceList.vrLatitude, "arcdeg", 41.5),
                East = new VariableNumber(RepresentationInstanceList.vrLongitude, "arcdeg", -93.0),
                West = new VariableNumber(RepresentationInstanceList.vrLongitude, "arcdeg", -93.5)
            };
            var grid = new DefRasterGridLayer(extent, 3, 2);
            var rate = grid.AddSpatialValue(Uom("t1ha-1"), Uom("t1ha-1"));
            for (int row = 0; row < 2; row++)
                for (int column = 0; column < 3; column++)
                {
                    grid.SetCurrentCell(column, row);
                    rate.Value = new BaseNumber(Uom("t1ha-1"), 10 * row + column + 0.5);
                }
            string path = Path.Combine(Child.NewFolder(), "rx.rcd");
            RCDSpatialLayerExporter.ExportRasterLayer(path, grid, new[] { DataPlaneDefinition.CreateDataPlane(rate, "RATE") });

            var plane = new DataPlaneDefinitionNumber("rate", Uom("t1ha-1"), Uom("t1ha-1"));
            var imported = RCDSpatialLayerImporter.ImportRasterLayer(path, new DataPlaneDefinition[] { plane });

            Assert.Equal(3, imported.CellColumnCount);
            Assert.Equal(2, imported.CellRowCount);
            Assert.Equal(41.75, imported.Extent.North.SourceValue);
            Assert.Equal(-93.5, imported.Extent.West.SourceValue);
            for (int row = 0; row < 2; row++)
                for (int column = 0; column < 3; column++)
                {
                    imported.SetCurrentCell(column, row);
                    Assert.Equal(10 * row + column + 0.5, ((ISpatialValueNumber)plane.SpatialValue).Value.SourceValue);
                }
            // A shape layer import refuses the raster grid file.
            ISpatialValueDouble slope = null;
            Assert.Throws<ArgumentException>(() => RCDSpatialLayerImporter.ImportShapeLayer(path, null, SpatialShapeLayerType.point, false, ref slope));
        }

        [Fact]
        public void PrescriptionShapeFileByARelativePathKeepsItsProjectionAndDecimalRatesUnderACommaCulture()
        {
            string folder = Child.NewFolder();
            var columns = new ShapefileIO.Models.DbfColumnCollection();
            columns.Add("RATE", 'N', 10).DecimalCount = 2;
            var writer = new ShapefileIO.Export.ShapefileWriter(Path.Combine(folder, "rx.shp"), columns, ShapefileIO.Models.ShapeType.Point);
            var point = new ShapefileIO.Models.PointModel { Longitude = -47.5, Latitude = -21.25 };
            writer.AppendShape(new ShapefileIO.Models.ShapeModel { ShapeType = ShapefileIO.Models.ShapeType.Point, Parts = new List<ShapefileIO.Models.PartModel> { new ShapefileIO.Models.PartModel { Points = new List<ShapefileIO.Models.PointModel> { point } } },
                Box = new ShapefileIO.Models.BoundingBox { MinPoint = point, MaxPoint = point } }, new Dictionary<string, object> { { "RATE", 12.5 } });
            writer.WriteProjection("GEOGCS[\"GCS_WGS_1984\",DATUM[\"D_WGS_1984\",SPHEROID[\"WGS_1984\",6378137.0,298.257223563]],PRIMEM[\"Greenwich\",0.0],UNIT[\"Degree\",0.0174532925199433]]");
            writer.MarkComplete();

            string directory = Environment.CurrentDirectory;
            var culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                Environment.CurrentDirectory = Path.GetDirectoryName(folder);
                Thread.CurrentThread.CurrentCulture = new CultureInfo("pt-BR");
                var file = new RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.GIS.ShapeFile(Path.Combine(Path.GetFileName(folder), "rx.shp"), true);
                Assert.NotNull(file.ProjectionFile);
                Assert.Equal(12.5, file.GetAllGeometries()[0].AttributeValues["RATE"]);
                file.Close();
            }
            finally
            {
                Environment.CurrentDirectory = directory;
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void ShapeFileReadsAPlusSignInTextAndNumbersOfATableWithNoLanguage()
        {
            string path = Path.Combine(Child.NewFolder(), "rx.shp");
            var columns = new ShapefileIO.Models.DbfColumnCollection();
            columns.Add("NAME", 'C', 20);
            columns.Add("SEEDS", 'N', 10);
            var writer = new ShapefileIO.Export.ShapefileWriter(path, columns, ShapefileIO.Models.ShapeType.Point);
            var point = new ShapefileIO.Models.PointModel { Longitude = -47.5, Latitude = -21.25 };
            writer.AppendShape(new ShapefileIO.Models.ShapeModel { ShapeType = ShapefileIO.Models.ShapeType.Point, Parts = new List<ShapefileIO.Models.PartModel> { new ShapefileIO.Models.PartModel { Points = new List<ShapefileIO.Models.PointModel> { point } } },
                Box = new ShapefileIO.Models.BoundingBox { MinPoint = point, MaxPoint = point } }, new Dictionary<string, object> { { "NAME", "N+P soja" }, { "SEEDS", 1e15 } });
            writer.MarkComplete();

            var file = new RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.GIS.ShapeFile(path, true);
            var values = file.GetAllGeometries()[0].AttributeValues;
            file.Close();
            Assert.Equal("N+P soja", values["NAME"]);
            Assert.Equal(1000000000000000L, values["SEEDS"]);
        }

        [Fact]
        public void ShapeFileKeepsShapesPartsAndPointsInEitherByteOrderAndRefusesATruncatedFile()
        {
            string path = Path.Combine(Child.NewFolder(), "lines.shp");
            var shapes = new[] { new[] { new[] { (1.0, 2.0, 0.5), (3.0, 4.0, 0.25) }, new[] { (5.0, 6.0, 0.0) } }, new[] { new[] { (-7.5, 8.5, 99.9) } } };
            var writer = new ShapeWriter();
            writer.Open(path, true, shapes.Length);
            Assert.Throws<InvalidOperationException>(() => writer.WritePart(1));
            foreach (var shape in shapes)
            {
                writer.WriteShape(shape.Length);
                foreach (var part in shape)
                {
                    writer.WritePart(part.Length);
                    foreach (var (x, y, s) in part) writer.WritePoint(new RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Processor.SpatialPoint(x, y, s));
                }
            }
            writer.Close();
            byte[] bytes = File.ReadAllBytes(path + ".fdShape");
            Assert.Equal(13 + 16 + 2 * 8 + 3 * 8 + 4 * 24, bytes.Length);
            Assert.Equal(new byte[] { 0, 0, 0, 0, 0 }, new ArraySegment<byte>(bytes, 0, 5));

            var reader = new ShapeReader();
            reader.Open(path);
            Assert.Equal(SpatialLayerType.SHAPE_LAYER_TYPE, reader.SpatialHeader.LayerType);
            foreach (var shape in shapes)
            {
                Assert.True(reader.ReadShape());
                foreach (var part in shape)
                {
                    Assert.True(reader.ReadPart());
                    foreach (var (x, y, s) in part)
                    {
                        var point = reader.ReadPoint();
                        Assert.Equal((x, y, s), (point.X, point.Y, point.Slope));
                    }
                    Assert.Null(reader.ReadPoint());
                }
                Assert.False(reader.ReadPart());
            }
            Assert.False(reader.ReadShape());
            reader.Close();

            File.WriteAllBytes(path + ".fdShape", new ArraySegment<byte>(bytes, 0, bytes.Length - 50).ToArray());
            reader.Open(path);
            Assert.True(reader.ReadShape() && reader.ReadPart());
            reader.ReadPoint();
            reader.ReadPoint();
            Assert.True(reader.ReadPart());
            Assert.Throws<InvalidDataException>(() => reader.ReadPoint());
            reader.Close();
        }

        [Fact]
        public void ColumnFileKeepsEachTypeInItsSizeAndExtendsTheSignOfSignedTypes()
        {
            string path = Path.Combine(Child.NewFolder(), "layer.shp");
            var writer = new ColumnWriter();
            writer.Open(path, false, 4);
            writer.WriteColumn("U1", SpatialColumnType.CT_U1, 2);
            writer.WriteRow(new SpatialRowValue { UInt8_T_Val = 255 });
            writer.WriteRow(new SpatialRowValue { SInt8_T_Val = 1 });
            writer.WriteColumn("I2", SpatialColumnType.CT_I2, 1);
            writer.WriteRow(new SpatialRowValue { UInt16_T_Val = 0xFFFE });
            writer.WriteColumn("U4", SpatialColumnType.CT_U4, 1);
            writer.WriteRow(new SpatialRowValue { UInt32_T_Val = 4000000000 });
            writer.WriteColumn("Rate é", SpatialColumnType.CT_R8, 1);
            writer.WriteRow(new SpatialRowValue { Float64_T_Val = Math.PI });
            writer.Close();
            Assert.Equal(13 + 4 + (4 * 10 + 2 + 2 + 2 + 7) + (2 * 1 + 2 + 4 + 8), new FileInfo(path + ".fdData").Length);

            var reader = new ColumnReader();
            reader.Open(path);
            Assert.Equal("U1", reader.ReadColumn().ColumnID);
            Assert.Equal(255, reader.ReadRow().SInt32_T_Val);
            Assert.Equal(1, reader.ReadRow().UInt8_T_Val);
            Assert.Null(reader.ReadRow());
            Assert.Equal(SpatialColumnType.CT_I2, reader.ReadColumn().ColumnType);
            Assert.Equal(-2, reader.ReadRow().SInt32_T_Val);
            reader.ReadColumn();
            Assert.Equal(4000000000, reader.ReadRow().UInt32_T_Val);
            Assert.Equal("Rate é", reader.ReadColumn().ColumnID);
            Assert.Equal(Math.PI, reader.ReadRow().Float64_T_Val);
            Assert.Null(reader.ReadColumn());
            reader.Close();
        }

        // One log block (ASCII, no internal logging) with columns Speed (Delta16, precision 0.1,
        // base 10), Crop (Choice: Corn, Soy) and Target (Delta8, precision 1, base 100, infrequently
        // changing), three data rows, a redefinition after the second, and the final row. A newer
        // header may hold bytes beyond the known fields.
        private static byte[] LogBytes(int extraHeaderBytes = 0)
        {
            var stream = new MemoryStream();
            var w = new BinaryWriter(stream);
            void Text(string s) { w.Write((short)s.Length); w.Write(Encoding.ASCII.GetBytes(s)); }
            void Column(short type, string name, bool infrequent) { w.Write(type); w.Write(type); Text(name); w.Write(infrequent); }
            void Masks(bool redefinitionNext, byte nulls, byte duplicates, byte redefined) { w.Write((short)2); w.Write(redefinitionNext); w.Write(nulls); w.Write(duplicates); w.Write(redefined); }
            w.Write((short)1); w.Write((short)(157 + extraHeaderBytes));
            Text(Guid.NewGuid().ToString()); w.Write(false); w.Write((short)1); w.Write((short)0);
            for (int i = 0; i < 3; i++) Text(Guid.NewGuid().ToString());
            w.Write(new byte[extraHeaderBytes]);
            w.Write((short)1); w.Write((short)0); w.Write((short)3);
            Column(3, "Speed", false); w.Write((short)0); w.Write(0.1); w.Write(100.0); w.Write(10.0);
            Column(1, "Crop", false); w.Write((short)2); w.Write((short)0); Text("Corn"); Text("Soy");
            Column(2, "Target", true); w.Write((short)0); w.Write(1.0); w.Write(100.0); w.Write(100.0);
            Masks(false, 0, 0, 0); w.Write((short)25); w.Write((short)1); w.Write((sbyte)-3);
            Masks(true, 4, 2, 4); w.Write((short)-5);
            w.Write((short)3); w.Write((short)0); w.Write((byte)0); w.Write((short)2); w.Write((short)8); w.Write(120.0);
            Masks(false, 0, 0, 0); w.Write((short)10); w.Write((short)0); w.Write((sbyte)5);
            w.Write((short)4);
            return stream.ToArray();
        }

        [Fact]
        public void LogBlockRowsDecodeDeltasChoicesDuplicatesAndRedefinitions()
        {
            var rows = new List<LogBlockDataRow>();
            foreach (LogBlock block in new LogFileParser(LogBytes()).Parse())
            {
                Assert.Equal(new[] { "Speed", "Crop", "Target" }, block.DefinitionRow.Columns.Select(c => c.Name));
                foreach (LogBlockDataRow row in block.DataRows) rows.Add(row);
            }
            Assert.Equal(3, rows.Count);
            Assert.Equal(new[] { 12.5, 12.0, 13.0 }, rows.Select(r => Math.Round(r.GetDouble("Speed"), 9)));
            Assert.Equal(new[] { "Soy", "Soy", "Corn" }, rows.Select(r => r.GetString("Crop")));
            // The Base redefinition sets the null Target of its row and, the column changing
            // infrequently, the row before it; the next delta builds on it.
            Assert.Equal(new[] { 120.0, 120.0, 125.0 }, rows.Select(r => r.GetDouble("Target")));

            Assert.Equal(3, new LogFileParser(LogBytes()).Parse(true).DataRowCount);
            Assert.Equal(3, new LogFileParser(LogBytes(4)).Parse(true).DataRowCount);
        }
    }

}
