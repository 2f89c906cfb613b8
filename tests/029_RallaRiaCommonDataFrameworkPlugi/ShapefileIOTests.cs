using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using RallaRia.CommonDataFramework.Plugins.ShapefileIO.Export;
using RallaRia.CommonDataFramework.Plugins.ShapefileIO.Models;
using Xunit;

namespace Tests
{
    public class ShapefileIOTests
    {
        private static PartModel Part(bool exterior, params double[] lonLat) => new PartModel
        {
            IsExterior = exterior,
            Points = Enumerable.Range(0, lonLat.Length / 2).Select(i => new PointModel { Longitude = lonLat[2 * i], Latitude = lonLat[2 * i + 1] }).ToList()
        };

        private static BoundingBox Box(double west, double south, double east, double north) => new BoundingBox
        {
            MinPoint = new PointModel { Longitude = west, Latitude = south },
            MaxPoint = new PointModel { Longitude = east, Latitude = north }
        };

        private static double[] Coordinates(PartModel part) => part.Points.SelectMany(p => new[] { p.Longitude, p.Latitude }).ToArray();

        [Fact]
        public void PolygonsWithAttributesAreWrittenAndReadBack()
        {
            string path = Path.Combine(Child.NewFolder(), "fields.shp");
            var columns = new DbfColumnCollection();
            columns.Add("NAME", 'C', 20);
            columns.Add("AREA", 'N', 10).DecimalCount = 2;
            columns.Add("ID", 'I', 4);
            columns.Add("DONE", 'L', 1);
            columns.Add("SOWN", 'D', 8);
            columns.Add("SEEN", '@', 8);

            // Rings given the other way round from the file's (exterior clockwise, holes counter-clockwise).
            double[] outer = { -50, -20, -49, -20, -49, -19, -50, -19, -50, -20 };
            double[] hole = { -49.8, -19.8, -49.8, -19.2, -49.2, -19.2, -49.2, -19.8, -49.8, -19.8 };
            var first = new ShapeModel { ShapeType = ShapeType.Polygon, Box = Box(-50, -20, -49, -19), Parts = new List<PartModel> { Part(true, outer), Part(false, hole) } };
            var second = new ShapeModel { ShapeType = ShapeType.Polygon, Box = Box(-48, -21, -47, -20.5),
                Parts = new List<PartModel> { Part(true, -48, -21, -48, -20.5, -47, -20.5, -48, -21) } };

            var writer = new ShapefileWriter(path, columns, ShapeType.Polygon);
            writer.AppendShape(first, new Dictionary<string, object> { { "NAME", "Talhão 1" }, { "AREA", 12.346 }, { "ID", 7 }, { "DONE", true }, { "SOWN", new DateTime(2024, 9, 15) }, { "SEEN", new DateTime(2024, 9, 15, 14, 5, 9) } });
            writer.AppendShape(second, new Dictionary<string, object> { { "ID", 8 }, { "DONE", false }, { "SOWN", new DateTime(2024, 10, 1) } });
            writer.WriteProjection("GEOGCS[\"GCS_WGS_1984\"]");
            writer.WriteMetadata("{\"crop\":\"soy\"}");
            writer.MarkComplete();

            // The overall box is the writer's own: the first shape keeps its box.
            Assert.Equal(-49, first.Box.MaxPoint.Longitude);
            Assert.Equal(-20, first.Box.MinPoint.Latitude);

            IShapeLayer layer = new ShapeLayerFactory().Create(path);
            Assert.Equal(ShapeType.Polygon, layer.ShapeType);
            Assert.Equal(new[] { "NAME", "AREA", "ID", "DONE", "SOWN", "SEEN" }, layer.TableMetaData.Select(c => c.Name));
            Assert.Equal("utf-8", layer.CpgFileContent);
            Assert.Equal("GEOGCS[\"GCS_WGS_1984\"]", layer.EsriProjectionString);
            Assert.Equal("{\"crop\":\"soy\"}", layer.MetaDataContent);

            ShapeFile file = layer.ShapeFile;
            Assert.Equal(new[] { -50, -21, -47, -19.0 }, new[] { file.MinimumBoundingBox.MinPoint.Longitude, file.MinimumBoundingBox.MinPoint.Latitude,
                                                               file.MinimumBoundingBox.MaxPoint.Longitude, file.MinimumBoundingBox.MaxPoint.Latitude });
            Assert.Equal(new[] { 1, 2 }, file.Shapes.Select(s => s.ShapeNumber));
            var shape = file.Shapes[0];
            Assert.Equal(-49, shape.Box.MaxPoint.Longitude);
            Assert.Equal(new[] { true, false }, shape.Parts.Select(p => p.IsExterior));
            Assert.Equal(Reversed(outer), Coordinates(shape.Parts[0]));
            Assert.Equal(Reversed(hole), Coordinates(shape.Parts[1]));
            Assert.Equal(4, file.Shapes[1].Parts.Single().Points.Count);

            var rows = layer.Table.Rows;
            Assert.Equal(2, rows.Count);
            Assert.Equal("Talhão 1", rows[0]["NAME"]);
            Assert.Equal(12.35, rows[0]["AREA"]);
            Assert.Equal(7L, rows[0]["ID"]);
            Assert.Equal(true, rows[0]["DONE"]);
            Assert.Equal(new DateTime(2024, 9, 15), rows[0]["SOWN"]);
            Assert.Equal(new DateTime(2024, 9, 15, 14, 5, 9), rows[0]["SEEN"]);
            Assert.Equal(new object[] { null, null, 8L, false, new DateTime(2024, 10, 1), null }, rows[1].Values);
        }

        [Fact]
        public void NumbersOfAnyNumericTypeAreWrittenIntoNumberColumns()
        {
            string path = Path.Combine(Child.NewFolder(), "rates.shp");
            var columns = new DbfColumnCollection();
            columns.Add("COUNT", 'N', 10);
            columns.Add("SEEDS", 'N', 12);
            columns.Add("RATE", 'N', 10).DecimalCount = 2;
            columns.Add("WIDTH", 'F', 10).DecimalCount = 1;
            columns.Add("PASSES", '+', 4);
            columns.Add("AREA", 'O', 8);
            var writer = new ShapefileWriter(path, columns, ShapeType.Point);
            writer.AppendShape(new ShapeModel { ShapeType = ShapeType.Point, Box = Box(3, 4, 3, 4), Parts = new List<PartModel> { Part(true, 3, 4) } },
                new Dictionary<string, object> { { "COUNT", 7 }, { "SEEDS", 80000L }, { "RATE", 12.346m }, { "WIDTH", 2.5f }, { "PASSES", 3L }, { "AREA", 9 } });
            writer.MarkComplete();

            Assert.Equal(new object[] { 7.0, 80000.0, 12.35, 2.5f, 3L, 9.0 }, new ShapeLayer(path).Table.Rows.Single().Values);
        }

        private static double[] Reversed(double[] lonLat) =>
            Enumerable.Range(0, lonLat.Length / 2).Reverse().SelectMany(i => new[] { lonLat[2 * i], lonLat[2 * i + 1] }).ToArray();

        [Fact]
        public void PointsMultipointsAndLinesComeBackAsTheirOwnShapes()
        {
            var columns = new DbfColumnCollection();
            columns.Add("N", 'O', 8);
            var shapes = new[]
            {
                new ShapeModel { ShapeType = ShapeType.Point, Box = Box(3, 4, 3, 4), Parts = new List<PartModel> { Part(true, 3, 4) } },
                new ShapeModel { ShapeType = ShapeType.MultiPoint, Box = Box(1, 2, 5, 6), Parts = new List<PartModel> { Part(true, 1, 2, 5, 6), Part(true, 3, 3) } },
                new ShapeModel { ShapeType = ShapeType.PolyLine, Box = Box(0, 0, 2, 3), Parts = new List<PartModel> { Part(true, 0, 0, 1, 1), Part(true, 2, 2, 2, 3) } },
            };
            string folder = Child.NewFolder();
            var read = new List<ShapeModel>();
            foreach (var shape in shapes)
            {
                string path = Path.Combine(folder, shape.ShapeType + ".shp");
                var writer = new ShapefileWriter(path, columns, shape.ShapeType);
                writer.AppendShape(shape, new Dictionary<string, object> { { "N", 1.5 } });
                writer.MarkComplete();
                var layer = new ShapeLayer(path);
                Assert.Equal(shape.ShapeType, layer.ShapeType);
                Assert.Equal(1.5, layer.Table.Rows.Single()["N"]);
                read.Add(layer.ShapeFile.Shapes.Single());
            }

            Assert.Equal(new[] { ShapeType.Point, ShapeType.MultiPoint, ShapeType.PolyLine }, read.Select(s => s.ShapeType).ToArray());
            Assert.Equal(new double[] { 3, 4 }, Coordinates(read[0].Parts.Single()));
            Assert.Equal(new double[] { 1, 2, 5, 6, 3, 3 }, Coordinates(read[1].Parts.Single()));
            Assert.Equal(5, read[1].Box.MaxPoint.Longitude);
            Assert.Equal(new[] { new double[] { 0, 0, 1, 1 }, new double[] { 2, 2, 2, 3 } }, read[2].Parts.Select(Coordinates));
        }
    }
}
