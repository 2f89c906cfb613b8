using System;
using System.IO;
using Xunit;

namespace Tests
{
    // IMPORT's file brands behind 004's checks, as AGInterfacesTests drives it: one folder holding a GeoJSON and a KML file.
    // Each brand lists its file and imports it as far as the licences that none can grant let it: KML/KMZ's reader stops
    // at its own check (KML-IMP, told in a box); GEOJSON reads the file and stops at the reprojection, which answers null
    // without GEOAPI (034), so that ReadGeoJson throws.
    public class ImportFilesTests
    {
        static int Drive_ImportFiles(string[] args)
        {
            AGInterfacesTests.Granted();
            AGInterfacesTests.ProgramFolder();
            Directory.CreateDirectory(args[0]);
            File.WriteAllText(Path.Combine(args[0], "T1.geojson"), "{\"type\":\"FeatureCollection\",\"features\":[{\"type\":\"Feature\",\"properties\":{\"NAME\":\"T1\"}," +
                "\"geometry\":{\"type\":\"Polygon\",\"coordinates\":[[[-47.0,-22.0],[-46.99,-22.0],[-46.99,-21.99],[-47.0,-21.99],[-47.0,-22.0]]]}}]}");
            File.WriteAllText(Path.Combine(args[0], "T2.kml"), "<?xml version=\"1.0\"?><kml xmlns=\"http://www.opengis.net/kml/2.2\"><Document><Placemark><name>T2</name>" +
                "<Point><coordinates>-47.0,-22.0,0</coordinates></Point></Placemark></Document></kml>");
            AGInterfacesTests.Import("KML", args[0]);
            try { AGInterfacesTests.Import("GEOJSON", args[0]); }
            catch (NullReferenceException e) { Console.WriteLine("GEOJSON stops in " + e.TargetSite.Name); }
            return 0;
        }

        [Fact]
        public void Import_lists_and_reads_geojson_and_kml_files()
        {
            string home = Child.NewFolder();
            var (code, log) = Child.Run(Child.Exe, "ImportFiles " + Path.Combine(home, "files"), home, iomap: false);
            Assert.True(code == 0, log);
            Assert.Contains("NODE " + Path.DirectorySeparatorChar + "T2.kml", log);
            Assert.Contains("Feature KML-IMP is not licensed.", log);
            Assert.Contains("NODE " + Path.DirectorySeparatorChar + "T1.geojson", log);
            Assert.Contains("GEOJSON stops in ReadGeoJson", log);
        }

        // KML's reader behind its own check (granted here) on a polygon placemark with a hole, in lat/long as the drawing.
        static int Drive_KmlHole(string[] args)
        {
            var kml = Activator.CreateInstance(typeof(AGInterfaces.EXPORT).Assembly.GetType("AGInterfaces.Models.KML"), "secret");
            kml.GetType().GetProperty("authorized").SetValue(kml, true);
            AGE.COORDINATES.AE_EPSG_CODE = "4326";
            string file = Path.Combine(args[0], "T3.kml");
            Directory.CreateDirectory(args[0]);
            File.WriteAllText(file, "<?xml version=\"1.0\"?><kml xmlns=\"http://www.opengis.net/kml/2.2\"><Document><Placemark><name>T3</name><Polygon>" +
                "<outerBoundaryIs><LinearRing><coordinates>-47,-22 -46.99,-22 -46.99,-21.99 -47,-21.99 -47,-22</coordinates></LinearRing></outerBoundaryIs>" +
                "<innerBoundaryIs><LinearRing><coordinates>-46.996,-21.996 -46.994,-21.996 -46.994,-21.994 -46.996,-21.996</coordinates></LinearRing></innerBoundaryIs>" +
                "</Polygon></Placemark></Document></kml>");
            var layers = (System.Collections.Generic.List<Teltano.GeoAPI.Featureset>)kml.GetType().GetMethod("READ_KML").Invoke(kml, new object[] { file, 4326, true });
            foreach (var layer in layers)
                foreach (Teltano.GeoAPI.Polygon polygon in layer.Features)
                    Console.WriteLine("POLYGON " + polygon.OuterRing.Count + " points, holes " + string.Join(",", polygon.InnerRings.ConvertAll(r => r.Points.Count)));
            return 0;
        }

        [Fact]
        public void Kml_reads_a_polygon_inner_ring_as_its_hole()
        {
            string home = Child.NewFolder();
            var (code, log) = Child.Run(Child.Exe, "KmlHole " + Path.Combine(home, "files"), home, iomap: false);
            Assert.True(code == 0, log);
            Assert.Contains("POLYGON 5 points, holes 4", log);
            Assert.Single(log.Split('\n'), l => l.StartsWith("POLYGON"));
        }
    }
}
