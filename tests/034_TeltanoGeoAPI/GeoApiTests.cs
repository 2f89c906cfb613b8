using System;
using System.Collections.Generic;
using System.Linq;
using DotSpatial.Data;
using Teltano.FieldData;
using Teltano.GeoAPI;
using Xunit;
using Feature = Teltano.GeoAPI.Feature;
using Field = Teltano.FieldData.Field;
using FPoint = Teltano.FieldData.Point;
using Point = Teltano.GeoAPI.Point;
using Polygon = Teltano.GeoAPI.Polygon;
using MultiPolygon = Teltano.GeoAPI.MultiPolygon;
using DS = DotSpatial.Topology;

namespace Tests
{
    using Attribute = Teltano.GeoAPI.Attribute;

    // No licence for GEOAPI (nor FIELDDATA) can be had: reprojection answers null or 0; the conversions
    // between the feature model, DotSpatial and NTS are not licensed and work.
    public class GeoApiTests
    {
        internal static List<FPoint> Ring(params double[] xy) =>
            Enumerable.Range(0, xy.Length / 2).Select(i => new FPoint(xy[2 * i], xy[2 * i + 1])).ToList();

        // Clockwise shell 0..size with an anticlockwise hole 2..4, as shapefiles keep them.
        internal static Polygon Square(double x, double y, double size, bool hole = false, double? rate = null)
        {
            var polygon = new Polygon { OuterRing = Ring(x, y, x, y + size, x + size, y + size, x + size, y, x, y) };
            if (hole)
                polygon.InnerRings.Add(new Teltano.GeoAPI.Ring { Points = Ring(x + 2, y + 2, x + 4, y + 2, x + 4, y + 4, x + 2, y + 4, x + 2, y + 2) });
            if (rate != null)
                polygon.Attributes.Add(new Attribute("RATE", rate.Value));
            return polygon;
        }

        internal static double[] XY(IEnumerable<FPoint> points) => points.SelectMany(p => new[] { p.X, p.Y }).ToArray();

        [Fact]
        public void ReprojectionIsLicensed()
        {
            Assert.Null(new FPoint(-47.88, -15.79).Reproject(4326, 31983));
            var fs = new Featureset(GeometryType.Point) { EPSG = 4326 };
            fs.AddFeature(new Point { point = new FPoint(-47.88, -15.79) });
            Assert.Null(fs.Reproject(4326, 31983));
            Assert.Equal(-47.88, fs.GetFeature(0).X);
            Assert.Equal(new Field[] { null }, new List<Field> { new Field() }.Reproject(4326, 31983));
            Assert.Equal(0, CS_Convertion.DMS2Decimal("29° 26' 19.90\" S"));
            Assert.Null(Square(0, 0, 10).To_NTS_Geometry().ToUTM());
        }

        [Fact]
        public void PolygonWithHoleKeepsItsRingsThroughDotSpatialAndNts()
        {
            var polygon = Square(0, 0, 10, hole: true);
            // DotSpatial gives polygons back as one-polygon MultiPolygons.
            var fromDotSpatial = Assert.IsType<MultiPolygon>(polygon.To_DotSpatial_Geometry().To_Teltano_Geometry());
            foreach (var ring in new[] { Assert.Single(fromDotSpatial.Polygons), Assert.IsType<Polygon>(polygon.To_NTS_Geometry().To_Teltano_Geometry()) })
            {
                Assert.Equal(XY(polygon.OuterRing), XY(ring.OuterRing));
                Assert.Equal(XY(polygon.InnerRings[0].Points), XY(Assert.Single(ring.InnerRings).Points));
            }
            Assert.Equal(96, polygon.To_NTS_Geometry().Area, 9);
        }

        [Fact]
        public void ShellWavingByCentimetresAndLineWithAPointWithoutZConvertToNts()
        {
            // Clockwise, its north edge waving by a few centimetres, with an anticlockwise hole.
            var polygon = new Polygon { OuterRing = Ring(-47.496336, -21.1924192, -47.4963, -21.19241944, -47.49627, -21.1924195, -47.49624, -21.19241956, -47.4957, -21.2, -47.5, -21.2, -47.496336, -21.1924192) };
            polygon.InnerRings.Add(new Teltano.GeoAPI.Ring { Points = Ring(-47.499, -21.199, -47.498, -21.199, -47.498, -21.198, -47.499, -21.198, -47.499, -21.199) });
            Assert.Single(Assert.IsType<NetTopologySuite.Geometries.Polygon>(polygon.To_NTS_Geometry()).Holes);

            var line = new Line { Points = { new FPoint(1, 2, 3), new FPoint(4, 5) } };
            Assert.Equal(new[] { 1.0, 2, 4, 5 }, line.To_NTS_Geometry().Coordinates.SelectMany(c => new[] { c.X, c.Y }));
        }

        [Fact]
        public void FeaturesetThroughNtsKeepsGeometryZAndAttributes()
        {
            var lines = new Featureset(GeometryType.LineString);
            var line = new Line { Points = { new FPoint(1, 2, 3), new FPoint(4, 5, 6) } };
            line.Attributes.Add(new Attribute("NAME", "row 1"));
            line.Attributes.Add(new Attribute("RATE", 2.5));
            lines.AddFeature(line);
            var multi = new Featureset(GeometryType.MULTIPOLYGON);
            multi.AddFeature(new MultiPolygon { Polygons = { Square(0, 0, 10, hole: true), Square(20, 0, 5) }, Attributes = { new Attribute("ID", 1) } });

            var backLine = (Line)lines.To_NTS_Featureset().To_Teltano_Featureset().GetFeature(0);
            Assert.Equal(new double?[] { 3, 6 }, backLine.Points.Select(p => p.Z));
            Assert.Equal(XY(line.Points), XY(backLine.Points));
            Assert.Equal(new object[] { "row 1", 2.5 }, backLine.Attributes.GetAttributesValues());
            var blank = new NetTopologySuite.Features.Feature(line.To_NTS_Geometry(), new NetTopologySuite.Features.AttributesTable { { "NAME", null } });
            Assert.Equal(new object[] { null }, blank.To_Teltano_Feature().Attributes.GetAttributesValues());

            var back = multi.To_NTS_Featureset().To_Teltano_Featureset();
            Assert.Equal(GeometryType.MultiPolygon, back.GeometryType);
            MultiPolygon mp = back.GetFeature(0);
            Assert.Equal(new[] { 1, 0 }, mp.Polygons.Select(p => p.InnerRings.Count));
            Assert.Equal(XY(Square(20, 0, 5).OuterRing), XY(mp.Polygons[1].OuterRing));
        }

        [Fact]
        public void DotSpatialAttributesBecomeNumbersUnlessExcluded()
        {
            var ds = new FeatureSet(DS.FeatureType.Point);
            foreach (var column in new[] { "NAME", "RATE", "CODIGO", "YIELD", "NOTE" })
                ds.DataTable.Columns.Add(column, typeof(string));
            ds.DataTable.Columns.Add("AREA", typeof(double));
            ds.AddFeature(new DS.Point(new DS.Coordinate(1, 2))).DataRow.ItemArray = new object[] { "12", "1.5", "7", "-nan", "x", DBNull.Value };

            Point point = ds.To_Teltano_Featureset().GetFeature(0);
            Assert.Equal(new object[] { "12", 1.5, "7", 0.0, "x", 0.0 }, point.Attributes.GetAttributesValues());
            Assert.Equal(new[] { 1.0, 2.0 }, new[] { point.X, point.Y });
        }

        [Fact]
        public void HolesReadAsOwnFeaturesCarryNoRate()
        {
            var ds = new FeatureSet(DS.FeatureType.Polygon);
            ds.DataTable.Columns.Add("RATE", typeof(double));
            ds.DataTable.Columns.Add("NAME", typeof(string));
            ds.AddFeature(Square(0, 0, 10, hole: true).To_DotSpatial_Geometry()).DataRow.ItemArray = new object[] { 50.0, "A" };

            var fs = ds.To_Teltano_Featureset(true);
            Assert.Equal(2, fs.Features.Count);
            Assert.Equal(new object[] { 50.0, "A" }, ((Feature)fs.GetFeature(0)).Attributes.GetAttributesValues());
            Assert.Equal(new object[] { 0, "A" }, ((Feature)fs.GetFeature(1)).Attributes.GetAttributesValues());
            Assert.Empty(((MultiPolygon)fs.GetFeature(0)).Polygons[0].InnerRings);

            var whole = ds.To_Teltano_Featureset();
            Assert.Single(whole.Features);
            Assert.Single(((MultiPolygon)whole.GetFeature(0)).Polygons[0].InnerRings);
        }

        [Fact]
        public void InternalBoundariesBecomeHolesOfTheExternalOnes()
        {
            var fs = new Featureset(GeometryType.Polygon);
            fs.AddFeature(Square(0, 0, 10, rate: 30));
            fs.AddFeature(Square(2, 2, 3, rate: 0));

            var (external, @internal) = fs.SeparateInternalAndExternalBoundaries();
            Assert.Equal(XY(Square(0, 0, 10).OuterRing), XY(Assert.Single(external).OuterRing));
            Assert.Equal(XY(Square(2, 2, 3).OuterRing), XY(Assert.Single(@internal).OuterRing));

            var multi = fs.CreateMultiPolygon();
            Assert.Equal(XY(Square(2, 2, 3).OuterRing), XY(Assert.Single(Assert.Single(multi.Polygons).InnerRings).Points));

            var field = fs.CreateMultiPolygonField();
            Assert.Equal(new[] { Boundary.BoundaryType.Exterior, Boundary.BoundaryType.Interior }, field.Boundaries.Select(b => b.Type).ToArray());
            Assert.Equal(new double?[] { 30, 0 }, field.Boundaries.Select(b => b.Rate));

            // A second field with a hole of its own and its own internal boundary: each field keeps its own outline and hole.
            fs.AddFeature(Square(20, 0, 10, hole: true));
            fs.AddFeature(Square(25, 5, 3));
            multi = fs.CreateMultiPolygon();
            Assert.Equal(XY(Square(20, 0, 10).OuterRing), XY(multi.Polygons[1].OuterRing));
            Assert.Equal(new[] { XY(Square(2, 2, 3).OuterRing), XY(Square(25, 5, 3).OuterRing) }, multi.Polygons.Select(p => XY(Assert.Single(p.InnerRings).Points)));

            // A field overlapping no other is an external boundary of its own, alone or beside another.
            var lone = new Featureset(GeometryType.Polygon);
            lone.AddFeature(Square(0, 0, 10, rate: 30));
            Assert.Equal(XY(Square(0, 0, 10).OuterRing), XY(Assert.Single(lone.SeparateInternalAndExternalBoundaries().external).OuterRing));
            lone.AddFeature(Square(20, 0, 10));
            Assert.Equal(new[] { XY(Square(0, 0, 10).OuterRing), XY(Square(20, 0, 10).OuterRing) }, lone.CreateMultiPolygon().Polygons.Select(p => XY(p.OuterRing)));
            Assert.Equal(new double?[] { 30, null }, lone.CreateMultiPolygonField().Boundaries.Select(b => b.Rate));
            Assert.ThrowsAny<Exception>(() => new Featureset(GeometryType.Polygon).CreateMultiPolygon());
            Assert.Null(new Featureset(GeometryType.Line).CreateMultiPolygon());
        }

        [Fact]
        public void SeparateFieldsAreJoinedIntoOneOutline()
        {
            var joined = new List<List<FPoint>> { Square(0, 0, 10).OuterRing, Square(30, 0, 10).OuterRing, Square(15, 0, 5).OuterRing }.conecta_talhoes2();
            var outline = new NetTopologySuite.Geometries.GeometryFactory().CreatePolygon(joined.ToCoordinateList_NTS().ToArray());
            Assert.Equal(225, outline.Area, 2);
            Assert.Equal(new[] { 0.0, 40.0 }, new[] { Math.Round(joined.Min(p => p.X), 3), Math.Round(joined.Max(p => p.X), 3) });
            Assert.Null(NTSExtensions.conecta_talhoes(new List<NetTopologySuite.Geometries.MultiPolygon>()));
        }

        [Fact]
        public void AddMissingFieldsGivesEveryFeatureTheSameColumns()
        {
            var a = new Point { point = new FPoint(0, 0) };
            a.Attributes.Add(new Attribute("ID", 1));
            var b = new Point { point = new FPoint(1, 1) };
            b.Attributes.Add(new Attribute("NAME", "b"));
            b.Attributes.Add(new Attribute("ID", 2));
            b.Attributes.Add(new Attribute("NOTE", null));
            var fs = new Featureset(GeometryType.Point);
            fs.AddFeature(a);
            fs.AddFeature(b);

            fs.Features.AddMissingFields();
            Assert.Equal(new[] { "ID", "NAME", "NOTE" }, a.Attributes.GetAttributesNames());
            Assert.Equal(new object[] { 1, "", null }, a.Attributes.GetAttributesValues());
            Assert.Equal(new object[] { 2, "b", null }, b.Attributes.GetAttributesValues());
        }

        [Fact]
        public void GeometryTypesMapToDotSpatialAndNts()
        {
            Assert.Equal(DS.FeatureType.Polygon, DSExtensions.GetGeoType(GeometryType.MultiPolygon));
            Assert.Equal(DS.FeatureType.Line, DSExtensions.GetGeoType(GeometryType.LINESTRING));
            Assert.Equal(DS.FeatureType.Unspecified, DSExtensions.GetGeoType(GeometryType.Invalid));
            Assert.Equal(GeometryType.MultiPolygon, DS.FeatureType.Polygon.GetGeoType());
            Assert.Equal(GeometryType.Polygon, DS.FeatureType.Polygon.GetGeoType(false));
            Assert.Equal(NetTopologySuite.Geometries.OgcGeometryType.LineString, NTSExtensions.GetGeoType(GeometryType.Line));
            Assert.Equal(GeometryType.Unspecified, NetTopologySuite.Geometries.OgcGeometryType.MultiLineString.GetGeoType());
        }
    }
}
