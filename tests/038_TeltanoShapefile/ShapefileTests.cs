using System.IO;
using System.Linq;
using DotSpatial.Data;
using Teltano.GeoAPI;
using Teltano.Shapefile;
using Xunit;
using Feature = Teltano.GeoAPI.Feature;
using FPoint = Teltano.FieldData.Point;
using Point = Teltano.GeoAPI.Point;
using Polygon = Teltano.GeoAPI.Polygon;
using MultiPolygon = Teltano.GeoAPI.MultiPolygon;

namespace Tests
{
    using Attribute = Teltano.GeoAPI.Attribute;

    // No licence for SHP-EXP or SHP-IMP can be had: SaveAsSHP answers false and ReadSHP null. The NTS
    // writer and ReadSHPFirstCoordinate are not licensed; the file is read back through the same
    // DotSpatial conversion that ReadSHP hands it to.
    public class ShapefileTests
    {
        static Featureset Fields()
        {
            var fs = new Featureset(GeometryType.Polygon) { EPSG = 4326 };
            // The hole gives the first field an inner ring, which the read-back comparison checks.
            var a = GeoApiTests.Square(-47.9, -15.8, 10, hole: true);
            a.Attributes.Add(new Attribute("NAME", "Talhao 1"));
            a.Attributes.Add(new Attribute("RATE", 120.5));
            var b = GeoApiTests.Square(-30, -15.8, 5);
            b.Attributes.Add(new Attribute("NAME", "Talhao 2"));
            fs.AddFeature(a);
            fs.AddFeature(b);
            return fs;
        }

        [Fact]
        public void WrittenShapefileReadsBackWithTheSameFeaturesAndAttributes()
        {
            string shp = Path.Combine(Child.NewFolder(), "fields.shp");
            var fs = Fields();

            // Without a licence, SaveAsSHP leaves no file behind.
            Assert.False(fs.SaveAsSHP(shp));
            Assert.False(File.Exists(shp));
            Assert.True(fs.SaveAsSHP_NTS(shp), Writer.Error_Message);
            foreach (var ext in new[] { ".shx", ".dbf", ".prj", ".cpg" })
                Assert.True(File.Exists(Path.ChangeExtension(shp, ext)), ext);
            Assert.Null(Reader.ReadSHP(shp));
            Assert.Equal(new[] { -47.9, -15.8 }, Reader.ReadSHPFirstCoordinate(shp));

            var back = FeatureSet.Open(shp).To_Teltano_Featureset();
            // Polygons come back as multipolygons, so each one is checked as the single polygon of
            // its multipolygon.
            Assert.Equal(GeometryType.MultiPolygon, back.GeometryType);
            Assert.Equal(2, back.Features.Count);
            for (int i = 0; i < 2; i++)
            {
                Polygon written = fs.GetFeature(i);
                MultiPolygon read = back.GetFeature(i);
                var polygon = Assert.Single(read.Polygons);
                Assert.Equal(GeoApiTests.XY(written.OuterRing), GeoApiTests.XY(polygon.OuterRing));
                Assert.Equal(written.InnerRings.Select(r => GeoApiTests.XY(r.Points)), polygon.InnerRings.Select(r => GeoApiTests.XY(r.Points)));
            }
            // The second feature had no RATE: AddMissingFields gave it the empty number.
            Assert.Equal(new object[] { "Talhao 1", 120.5 }, ((Feature)back.GetFeature(0)).Attributes.GetAttributesValues());
            Assert.Equal(new object[] { "Talhao 2", 0.0 }, ((Feature)back.GetFeature(1)).Attributes.GetAttributesValues());
        }

        [Fact]
        public void PointsKeepTheirHeightAndCoverageSpeedBecomesKmPerHour()
        {
            string dir = Child.NewFolder();
            // XYZ keeps the height, which is read back as Z.
            var fs = new Featureset(GeometryType.POINT) { CoordinateType = Featureset.Coordinate_Type.XYZ };
            var point = new Point { point = new FPoint(-47.5, -15.5, 812.25) };
            point.Attributes.Add(new Attribute("Speed", 2.5));
            fs.AddFeature(point);

            Assert.True(fs.SaveAsSHP_NTS(Path.Combine(dir, "yield.shp")));
            Assert.True(fs.SaveAsSHP_NTS(Path.Combine(dir, "yieldCoverage.shp")));

            Point plain = FeatureSet.Open(Path.Combine(dir, "yield.shp")).To_Teltano_Featureset().GetFeature(0);
            Point coverage = FeatureSet.Open(Path.Combine(dir, "yieldCoverage.shp")).To_Teltano_Featureset().GetFeature(0);
            Assert.Equal(new double?[] { -47.5, -15.5, 812.25 }, new double?[] { plain.X, plain.Y, plain.Z });
            // The lowercase "speed" still finds the attribute added as "Speed".
            Assert.Equal(2.5, plain.GetAttribute("speed").Value);
            // The file name with "Coverage" turns the stored speed from 2.5 into 9.0, which is 2.5
            // × 3.6, metres per second to kilometres per hour; the plain file keeps 2.5.
            Assert.Equal(9.0, coverage.GetAttribute("Speed").Value);
        }

        [Fact]
        public void FileNamesAreMendedAndEmptySetsWriteNothing()
        {
            string dir = Child.NewFolder();
            var fs = Fields();
            Assert.True(fs.SaveAsSHP_NTS(Path.Combine(dir, "farm.b.shp")));
            Assert.True(fs.SaveAsSHP_NTS(Path.Combine(dir, "field")));
            Assert.True(fs.SaveAsSHP_NTS(Path.Combine(dir, "a.back.shp")));
            // Each name gets a single .shp: "farm.b.shp" is written as farm.shp and "field" gains
            // the extension, but "a.back.shp" keeps its full name.
            Assert.Equal(new[] { "a.back.shp", "farm.shp", "field.shp" }, Directory.GetFiles(dir, "*.shp").Select(Path.GetFileName).OrderBy(n => n));
            // The .cpg holds the UTF-8 code page number as text.
            Assert.Equal(System.Text.Encoding.UTF8.CodePage.ToString(), File.ReadAllText(Path.Combine(dir, "field.cpg")));

            // A set with no features answers false and creates no file.
            Assert.False(new Featureset(GeometryType.Line).SaveAsSHP_NTS(Path.Combine(dir, "empty.shp")));
            Assert.False(File.Exists(Path.Combine(dir, "empty.shp")));
            // A file that is not there gives an empty coordinate array, not null.
            Assert.Empty(Reader.ReadSHPFirstCoordinate(Path.Combine(dir, "missing.shp")));
        }
    }
}
