using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using DotSpatial.Data;
using Newtonsoft.Json.Linq;
using Teltano.FieldData;
using Teltano.GeoAPI;
using Teltano.GeoJson;
using Xunit;
using Point = Teltano.FieldData.Point;
using Field = Teltano.FieldData.Field;

namespace Tests
{
    // No licence can be had: each test begins behind the check that the constructor made and lost
    // (authorized is set as a granted check would set it).
    public class GeoJsonTests
    {
        internal static T Behind<T>(T job)
        {
            typeof(T).GetProperty("authorized").SetValue(job, true);
            return job;
        }

        // 038's Writer checks its own licence once per process; a child process starts behind it.
        internal static void BehindShapefileLicence() =>
            typeof(Teltano.Shapefile.Writer).Assembly.GetType("Teltano.Shapefile.Licensing")
                .GetProperty("authorized", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, true);

        internal static List<Point> Square(double x, double y, double size) => new List<Point>
            { new Point(x, y), new Point(x + size, y), new Point(x + size, y + size), new Point(x, y + size), new Point(x, y) };

        static List<Point> Points(params double[] xy) =>
            Enumerable.Range(0, xy.Length / 2).Select(i => new Point(xy[2 * i], xy[2 * i + 1])).ToList();

        // A field with a boundary and a hole, a headland of each, an AB line, an AB curve, two adaptive curves of
        // one group and a flag.
        internal static Field NewField()
        {
            var field = new Field { ClientName = "Client", FarmName = "Farm", FieldName = "North" };
            field.Boundaries.Add(new Boundary { Name = "Outer", Points = Square(-47, -22, 0.01), Type = Boundary.BoundaryType.External });
            field.Boundaries.Add(new Boundary { Name = "Pond", Points = Square(-46.996, -21.996, 0.002), Type = Boundary.BoundaryType.Internal });
            field.Headlands.Add(new Headland { Name = "Outer H", Points = Square(-46.999, -21.999, 0.008), Type = Boundary.BoundaryType.External });
            field.Headlands.Add(new Headland { Name = "Pond H", Points = Square(-46.9965, -21.9965, 0.003), Type = Boundary.BoundaryType.Internal });
            field.ABLines.Add(new ABLine { Name = "Row", A = new Point(-47, -22), B = new Point(-46.99, -21.99) });
            field.ABCurves.Add(new ABCurve { Name = "Bend", Points = Points(-47, -22, -46.995, -21.998, -46.99, -21.99) });
            field.Adaptives.Add(new AdaptiveCurve { Name = "Pass", Group = "01", Points = Points(-47, -22, -46.99, -22) });
            field.Adaptives.Add(new AdaptiveCurve { Name = "Pass", Group = "01", Points = Points(-47, -21.999, -46.99, -21.999) });
            field.Flags.Add(new Flag { Name = "Rock", Point = new Point(-46.995, -21.995) });
            return field;
        }

        static string Export(params Field[] fields)
        {
            var (ok, json) = Behind(new GEOJSON_EXPORT("", GEOJSON_EXPORT.OutputFormat.STRING)).ExportGeoJSON(fields.ToList());
            Assert.True(ok);
            return json;
        }

        static string Name(Teltano.GeoAPI.Feature f) => (string)f.GetAttribute("Name").Value;

        static string[] Names(string json) => JObject.Parse(json)["features"].Select(f => (string)f["properties"]["Name"]).ToArray();

        static string Xy(IEnumerable<Point> points) => string.Join(" ", points.Select(p => p.X + "," + p.Y));

        [Fact]
        public void WithoutALicenceNeitherExportNorImportRuns()
        {
            var export = new GEOJSON_EXPORT("secret", GEOJSON_EXPORT.OutputFormat.STRING);
            Assert.Equal((false, null), export.ExportGeoJSON(new List<Field> { NewField() }));
            Assert.IsType<UnauthorizedAccessException>(export._exceptions.Single());

            var import = new GEOJSON_IMPORT("secret", null, GEOJSON_IMPORT.OutputFormat.Teltano_Featureset);
            Assert.Equal(false, import.GeoJson_Converter(Export(NewField())));
            Assert.Equal(new[] { "" }, import._filesNotConverted);
        }

        [Fact]
        public void AFieldExportedToGeoJsonAndImportedBackKeepsItsGeometryAndNames()
        {
            var field = NewField();
            string json = Export(field);
            var features = JObject.Parse(json)["features"];
            Assert.Equal("FeatureCollection", (string)JObject.Parse(json)["type"]);
            Assert.Equal(new[] { "Polygon", "Polygon", "Polygon", "Polygon", "LineString", "LineString", "MultiLineString", "Point" },
                features.Select(f => (string)f["geometry"]["type"]));
            Assert.Equal("[-47.0,-22.0]", features[0]["geometry"]["coordinates"][0][0].ToString(Newtonsoft.Json.Formatting.None));

            var sets = (List<Featureset>)Behind(new GEOJSON_IMPORT("", null, GEOJSON_IMPORT.OutputFormat.Teltano_Featureset)).GeoJson_Converter(json);
            Assert.True(new[] { GeometryType.Polygon, GeometryType.LineString, GeometryType.LineString, GeometryType.Point }.SequenceEqual(sets.Select(s => s.GeometryType)));
            var polygons = sets[0].Features.Cast<Teltano.GeoAPI.MultiPolygon>().ToList();
            Assert.Equal(new[] { "Outer", "Pond", "Outer H", "Pond H" }, polygons.Select(Name));
            Assert.Equal(new[] { "0", "1", "0", "1" }, polygons.Select(p => (string)p.GetAttribute("Type").Value));
            for (int i = 0; i < 2; i++)
                Assert.Equal(Xy(field.Boundaries[i].Points), Xy(polygons[i].Polygons.Single().OuterRing));
            Assert.Equal(Xy(field.Headlands[1].Points), Xy(polygons[3].Polygons.Single().OuterRing));
            Assert.Equal(new[] { "Row", "Bend" }, sets[1].Features.Cast<Line>().Select(Name));
            Assert.Equal("-47,-22 -46.99,-21.99", Xy(sets[1].Features[0].Points));
            Assert.Equal(Xy(field.ABCurves[0].Points), Xy(sets[1].Features[1].Points));
            Assert.Equal(new[] { "Pass", "Pass" }, sets[2].Features.Cast<Line>().Select(Name));
            Assert.Equal(Xy(field.Adaptives[1].Points), Xy(sets[2].Features[1].Points));
            Assert.Equal("Rock", Name(sets[3].Features[0]));
            Assert.Equal("-46.995,-21.995", Xy(new[] { (Point)sets[3].Features[0].point }));
        }

        // Child: the export to a file and that file's import into shapefiles, behind the licence checks.
        // args: the export folder, the shapefile folder.
        static int Drive_GeoJsonFileToShapefiles(string[] args)
        {
            BehindShapefileLicence();
            var (ok, path) = Behind(new GEOJSON_EXPORT("", GEOJSON_EXPORT.OutputFormat.FILE, args[0], "north")).ExportGeoJSON(new List<Field> { NewField() });
            Console.WriteLine(ok + " " + path);
            var import = Behind(new GEOJSON_IMPORT("", args[1], GEOJSON_IMPORT.OutputFormat.SHP, path));
            var sets = (List<Featureset>)import.GeoJson_Converter(File.ReadAllText(path));
            Console.WriteLine(sets.Count + " " + string.Join(" ", import._filesConverted.Select(Path.GetFileName)));
            return 0;
        }

        [Fact]
        public void AFieldExportedToAGeoJsonFileBecomesOneShapefilePerGeometryType()
        {
            string json = Child.NewFolder(), shp = Child.NewFolder();
            var (code, output) = Child.Run(Child.Exe, "GeoJsonFileToShapefiles \"" + json + "\" \"" + shp + "\"", Child.NewFolder());
            Assert.True(code == 0, output);
            Assert.Contains("True " + Path.Combine(json, "north.geojson"), output);
            Assert.Contains("\n  \"type\": \"FeatureCollection\"", File.ReadAllText(Path.Combine(json, "north.geojson")).Replace("\r", ""));
            Assert.Contains("4 north_1.shp north_2.shp north_3.shp north_4.shp", output);

            string Names(int n) => string.Join(" ", FeatureSet.Open(Path.Combine(shp, "north_" + n + ".shp")).DataTable.Rows.Cast<System.Data.DataRow>().Select(r => r["Name"]));
            Assert.Equal("Outer Pond Outer H Pond H", Names(1));
            Assert.Equal("Row Bend", Names(2));
            Assert.Equal("Pass Pass", Names(3));
            Assert.Equal("Rock", Names(4));
            var pond = FeatureSet.Open(Path.Combine(shp, "north_1.shp")).GetFeature(1).Coordinates;
            // The writer turns the rings as shapefiles want them: the same vertices, maybe in the other direction.
            Assert.Equal(Xy(NewField().Boundaries[1].Points.OrderBy(p => p.X).ThenBy(p => p.Y)),
                Xy(pond.Select(c => new Point(Math.Round(c.X, 6), Math.Round(c.Y, 6))).OrderBy(p => p.X).ThenBy(p => p.Y)));
        }

        [Fact]
        public void AdaptiveGroupsOfOneNameAreNamedApartByTheirGroup()
        {
            var field = NewField();
            field.Adaptives.Add(new AdaptiveCurve { Name = "Pass", Group = "02", Points = Points(-47, -21.99, -46.99, -21.99) });
            Assert.Equal(new[] { "Pass", "Pass 02" }, Names(Export(field)).Skip(6).Take(2));
            Assert.Equal("Pass 02", field.Adaptives[2].Name);
        }

        [Fact]
        public void NamesAreMadeUniqueWithinEachKindOfEachFieldAndWrittenBack()
        {
            var field = new Field { ClientName = "C", FarmName = "F", FieldName = "N" };
            foreach (var name in new[] { "Row", "Row", "Row", null, "" })
                field.ABLines.Add(new ABLine { Name = name, A = new Point(0, 0), B = new Point(1, 1) });
            field.ABCurves.Add(new ABCurve { Points = Points(0, 0, 1, 1) });
            foreach (var name in new[] { "Rock", "rock", "Rock", "Row" })
                field.Flags.Add(new Flag { Name = name, Point = new Point(0, 0) });

            Assert.Equal(new[] { "Row", "Row 2", "Row 3", "AB Line", "AB Line 2", "AB Curve", "Rock", "rock 1", "Rock 2", "Row" }, Names(Export(field)));
            Assert.Equal("Row 3", field.ABLines[2].Name);
            Assert.Equal("Rock 2", field.Flags[2].Name);
        }

        [Fact]
        public void UnnamedFieldsAreSkippedRepeatedOnesMergedAndInternalBoundariesNeedAnExternalOne()
        {
            var unnamed = new Field { FieldName = "" };
            unnamed.Flags.Add(new Flag { Name = "X", Point = new Point(0, 0) });
            Assert.Equal((false, null), Behind(new GEOJSON_EXPORT("", GEOJSON_EXPORT.OutputFormat.STRING)).ExportGeoJSON(new List<Field> { unnamed }));

            var older = new Field { FieldName = "North" };
            older.Flags.Add(new Flag { Name = "Old", Point = new Point(0, 0) });
            var newer = new Field { FieldName = "north " };
            newer.Flags.Add(new Flag { Name = "New", Point = new Point(0, 0) });
            var holes = NewField();
            holes.FieldName = "South";
            holes.Boundaries.RemoveAt(0);
            holes.ABLines.Clear(); holes.ABCurves.Clear(); holes.Adaptives.Clear(); holes.Flags.Clear();
            Assert.Equal(new[] { "New" }, Names(Export(unnamed, older, newer, holes)));
        }

        [Fact]
        public void ImportTakesASingleFeatureAndRefusesWhatIsNotGeoJson()
        {
            var import = Behind(new GEOJSON_IMPORT("", null, GEOJSON_IMPORT.OutputFormat.Teltano_Featureset));
            // A position written with a leading -7000000 is read without it.
            var set = ((List<Featureset>)import.GeoJson_Converter(
                "{\"type\":\"Feature\",\"geometry\":{\"type\":\"Point\",\"coordinates\":[-7000000,-47.5,-22.25]},\"properties\":{\"Name\":\"P\"}}")).Single();
            Assert.Equal("P", Name(set.Features.Single()));
            Assert.Equal("-47.5,-22.25", Xy(new[] { (Point)set.Features[0].point }));
            Assert.Equal(false, import.GeoJson_Converter("not GeoJSON"));
        }
    }
}
