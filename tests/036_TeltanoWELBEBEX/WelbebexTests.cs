using System;
using System.IO;
using System.Linq;
using DotSpatial.Data;
using Teltano.FieldData;
using Teltano.WELBEBEX;
using Xunit;
using Field = Teltano.FieldData.Field;

namespace Tests
{
    // No licence can be had: each test begins behind the check that the constructor made and lost.
    public class WelbebexTests
    {
        // Child: the export behind its licence checks (038's writer has its own). args: output folder, then
        // "field" for GeoJsonTests.NewField as it is, or a farm name for a field of that farm with an adaptive curve of one
        // point and only what follows: "adaptives", "internal" (an internal boundary alone).
        static int Drive_WelbebexExport(string[] args)
        {
            GeoJsonTests.BehindShapefileLicence();
            var field = GeoJsonTests.NewField();
            field.FarmName = "Fazenda São José!";
            field.FieldName = "Talhão #3";
            if (args[1] != "field")
            {
                field.FarmName = args[1];
                var keep = args.Skip(2).ToList();
                if (!keep.Contains("adaptives")) field.Adaptives.Clear();
                field.Boundaries.RemoveAll(b => !keep.Contains("internal") || b.Type == Boundary.BoundaryType.External);
                field.ABLines.Clear();
                field.ABCurves.Clear();
                field.Adaptives.Add(new AdaptiveCurve { Name = "Short", Group = "01", Points = GeoJsonTests.Square(-47, -22, 0.01).Take(1).ToList() });
            }
            var export = GeoJsonTests.Behind(new WELBEBEX_EXPORT("", args[0]));
            Console.WriteLine(export.ExportWELBEBEX(field) + " " + export._exception.Message);
            return 0;
        }

        static (string output, string folder) Export(params string[] args)
        {
            string dir = Child.NewFolder();
            var (code, output) = Child.Run(Child.Exe, "WelbebexExport \"" + dir + "\" " + string.Join(" ", args.Select(a => "\"" + a + "\"")), Child.NewFolder());
            Assert.True(code == 0, output);
            return (output, dir);
        }

        static string Files(string dir) =>
            string.Join("\n", Directory.GetFiles(dir, "*", SearchOption.AllDirectories).Select(f => f.Substring(dir.Length + 1)).OrderBy(f => f, StringComparer.Ordinal));

        static string Column(IFeatureSet fs, string name) => string.Join(" ", fs.DataTable.Rows.Cast<System.Data.DataRow>().Select(r => r[name]));

        [Fact]
        public void WithoutALicenceNeitherExportNorFixRuns()
        {
            var export = new WELBEBEX_EXPORT("secret", Child.NewFolder());
            Assert.False(export.ExportWELBEBEX(GeoJsonTests.NewField()));
            Assert.IsType<UnauthorizedAccessException>(export._exception);
            var fix = new WELBEBEX_IMPORT("secret", Child.NewFolder());
            Assert.False(fix.WelbebexFix("any.shp"));
            Assert.Equal("any.shp", fix._fileConverted);
        }

        [Fact]
        public void AFieldExportedToWelbebexIsReadBackFromItsFolderTree()
        {
            var (output, dir) = Export("field");
            Assert.StartsWith("True", output);
            string field = Path.Combine("OMNI", "Data", "Fazenda São José", "Talhão 3");
            // The lines are WGS 84 (.prj); the perimeter goes through 038's writer, which writes no .prj for a set of no EPSG.
            Assert.Equal(string.Join("\n", new[] { "_perimeter.shp", "_project.prj", "_project.shp", "_runline.prj", "_runline.shp" }
                .Select(f => Path.Combine(field, f))), string.Join("\n", Files(dir).Split('\n').Where(f => f.EndsWith(".shp") || f.EndsWith(".prj"))));

            string dest = Child.NewFolder();
            var import = GeoJsonTests.Behind(new WELBEBEX_IMPORT("", dest));
            IFeatureSet Read(string name)
            {
                Assert.True(import.WelbebexFix(Path.Combine(dir, field, name + ".shp")), import._exception?.ToString());
                Assert.Equal(Path.Combine(dest, name + ".shp"), import._fileConverted);
                return FeatureSet.Open(import._fileConverted);
            }
            var runline = Read("_runline");
            Assert.Equal("Row Bend", Column(runline, "NAME"));
            Assert.Equal("Client Client", Column(runline, "CLIENT"));
            Assert.Equal("Fazenda São José Fazenda São José", Column(runline, "FARM"));
            Assert.Equal("-47 -22 -46.99 -21.99", string.Join(" ", runline.GetFeature(0).Coordinates.SelectMany(c => new[] { c.X, c.Y })));
            Assert.Equal(3, runline.GetFeature(1).Coordinates.Count);
            Assert.Equal("Pass Pass", Column(Read("_project"), "NAME"));
            var perimeter = Read("_perimeter");
            Assert.Equal("Outer", Column(perimeter, "NAME"));
            Assert.Equal("Talhão 3", Column(perimeter, "FIELD"));
            Assert.Equal(10, perimeter.GetFeature(0).Coordinates.Count);                // the boundary and its hole

            Assert.True(import.WelbebexFix(Path.Combine(dir, field, "_runline.shp")));
            Assert.Equal(Path.Combine(dest, "_runline1.shp"), import._fileConverted);   // an existing file is kept
        }

        [Fact]
        public void ExportRules()
        {
            // Adaptive curves without AB lines go to _runline; a curve of one point is left out.
            var (output, dir) = Export("Farm", "adaptives");
            Assert.StartsWith("True", output);
            Assert.Equal("Pass Pass", Column(FeatureSet.Open(Path.Combine(dir, "OMNI", "Data", "Farm", "Talhão 3", "_runline.shp")), "NAME"));
            Assert.DoesNotContain("_perimeter", Files(dir));

            // An internal boundary alone writes no perimeter.
            (output, dir) = Export("Farm", "internal");
            Assert.StartsWith("True", output);
            Assert.Equal("", Files(dir));

            // A farm name with nothing left after cleaning exports nothing.
            (output, dir) = Export("?!", "adaptives");
            Assert.StartsWith("False", output);
            Assert.Equal("", Files(dir));
        }

        [Fact]
        public void FixRebuildsAShapefileWhoseShapesCannotBeRead()
        {
            var fs = new FeatureSet(DotSpatial.Topology.FeatureType.Polygon);
            fs.DataTable.Columns.Add("NAME", typeof(string));
            fs.AddFeature(new DotSpatial.Topology.Polygon(new[] { 0.0, 1, 1, 0 }.Zip(new[] { 0.0, 0, 1, 1 }, (x, y) => new DotSpatial.Topology.Coordinate(x, y)))).DataRow["NAME"] = "a";
            fs.AddFeature(new DotSpatial.Topology.Polygon(new[] { 2.0, 3, 3, 2 }.Zip(new[] { 0.0, 0, 1, 1 }, (x, y) => new DotSpatial.Topology.Coordinate(x, y)))).DataRow["NAME"] = "b";
            // c has a hole (outer ring clockwise, hole counter-clockwise in the file).
            fs.AddFeature(new DotSpatial.Topology.Polygon(new DotSpatial.Topology.LinearRing(new[] { 4.0, 5, 5, 4 }.Zip(new[] { 0.0, 0, 1, 1 }, (x, y) => new DotSpatial.Topology.Coordinate(x, y))),
                new DotSpatial.Topology.ILinearRing[] { new DotSpatial.Topology.LinearRing(new[] { 4.25, 4.75, 4.75, 4.25 }.Zip(new[] { 0.25, 0.25, 0.75, 0.75 }, (x, y) => new DotSpatial.Topology.Coordinate(x, y))) })).DataRow["NAME"] = "c";
            string file = Path.Combine(Child.NewFolder(), "damaged.shp");
            fs.SaveAs(file, true);
            // The first ring's last vertex (x at byte 220: file header 100, record header 8, shape 44, part 4, four vertices)
            // no longer closes it.
            var bytes = File.ReadAllBytes(file);
            BitConverter.GetBytes(0.5).CopyTo(bytes, 220);
            File.WriteAllBytes(file, bytes);
            Assert.ThrowsAny<Exception>(() => FeatureSet.Open(file).Features.Count);

            var import = GeoJsonTests.Behind(new WELBEBEX_IMPORT("", Child.NewFolder()));
            Assert.True(import.WelbebexFix(file), import._exception?.ToString());
            var fixedSet = FeatureSet.Open(import._fileConverted);
            Assert.Equal("a b c", Column(fixedSet, "NAME"));
            Assert.Equal(3, fixedSet.Features.Count);
            Assert.Equal(6, fixedSet.GetFeature(0).Coordinates.Count);
            Assert.Equal(5, fixedSet.GetFeature(1).Coordinates.Count);
            Assert.Equal(0.75, ((DotSpatial.Topology.IGeometry)fixedSet.GetFeature(2).BasicGeometry).Area, 9);   // the hole stays a hole
        }
    }
}
