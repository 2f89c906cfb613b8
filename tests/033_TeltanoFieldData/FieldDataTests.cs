using System;
using System.Collections.Generic;
using System.Linq;
using Teltano.FieldData;
using Xunit;

namespace Tests
{
    // No licence for FIELDDATA can be had: the licensed helpers answer 0 or null, the others work.
    public class FieldDataTests
    {
        static Field NewField(string name, params Boundary[] boundaries)
        {
            var field = new Field { ClientName = "Client", FarmName = "Farm", FieldName = name };
            field.Boundaries.AddRange(boundaries);
            return field;
        }

        static List<Point> Points(params double[] xy) =>
            Enumerable.Range(0, xy.Length / 2).Select(i => new Point(xy[2 * i], xy[2 * i + 1])).ToList();

        [Fact]
        public void MergeRepeatedFieldsJoinsFieldsOfTheSameNames()
        {
            // A fresh list for each call, so the two merges below share no fields.
            List<Field> Fields() => new List<Field> { NewField("South", new Boundary { Name = "s" }),
                NewField("north", new Boundary { Name = "n1" }), NewField("North ", new Boundary { Name = "n2" }) };

            // Names match ignoring case and a trailing space, the first spelling is kept, and the
            // result is not in input order.
            var all = Fields().MergeRepeatedFields(false);
            Assert.Equal(new[] { "north", "South" }, all.Select(f => f.FieldName));
            Assert.Equal(new[] { "n1", "n2" }, all[0].Boundaries.Select(b => b.Name));
            // By default only the last boundary of a repeated name survives.
            Assert.Equal(new[] { "n2" }, Fields().MergeRepeatedFields().First().Boundaries.Select(b => b.Name));
        }

        [Fact]
        public void SplitGroupsIntoUniqueFieldsNamesEachGroup()
        {
            var field = NewField("F");
            field.Adaptives.Add(new AdaptiveCurve { Group = "01", Name = "Rows" });
            field.Adaptives.Add(new AdaptiveCurve { Group = "02", Name = "Rows" });
            field.Adaptives.Add(new AdaptiveCurve { Group = "02", Name = "Rows" });
            field.Adaptives.Add(new AdaptiveCurve { Group = "03" });

            // Group 02 repeats the curve name of 01, so the group is added to its name; group 03
            // has no name and becomes F_Multi.
            var split = new List<Field> { field }.SplitGroupsIntoUniqueFields();
            Assert.Equal(new[] { "F_Rows", "F_Rows 02", "F_Multi" }, split.Select(f => f.FieldName));
            Assert.Equal(2, split[1].Adaptives.Count);
        }

        [Fact]
        public void RemoveDuplicateOrInvalidVerticesCleansRingsAndCurves()
        {
            // The repeated (10, 0) is dropped but the closing point is kept; the second ring has
            // only two distinct points and is removed.
            var field = NewField("F", new Boundary { Points = Points(0, 0, 10, 0, 10, 0, 10, 10, 0, 0) },
                new Boundary { Points = Points(0, 0, 5, 5, 0, 0, 5, 5) });
            // Consecutive duplicates go; the return to (0, 0) at the end stays.
            field.Adaptives.Add(new AdaptiveCurve { Points = Points(0, 0, 0, 0, 5, 5, 0, 0) });

            field.RemoveDuplicateOrInvalidVertices();

            Assert.Single(field.Boundaries);
            Assert.Equal(new[] { 0.0, 10, 10, 0 }, field.Boundaries[0].Points.Select(p => p.X));
            Assert.Equal(new[] { 0.0, 5, 0 }, field.Adaptives[0].Points.Select(p => p.X));
        }

        [Fact]
        public void UtmConversionIsLicensedZonesAndDegreesAreNot()
        {
            Assert.Null(CoordinateSystemConversion.ToUtm(-15.79, -47.88));
            Assert.Null(new Point(193000, 8252000).ToLatLong(23, "S"));
            Assert.Equal("23S", new Point(-47.88, -15.79).FindUTMZone());
            Assert.True(new Point(-47.88, -15.79).IsLatLong());
            Assert.False(PointExtension.IsLatLong(193000, 8252000));
            // Read as degrees.minutes seconds: 15° 47' 30.12" is 15 + 47/60 + 30.12/3600 =
            // 15.7917.
            var (lat, lon) = CoordinateSystemConversion.DMS2DD(-15.473012, -47.523012);
            Assert.Equal(-15.7917, lat, 4);
            Assert.Equal(-47.8750, lon, 4);
            (lat, lon) = CoordinateSystemConversion.DMS2DD(-15, 0.3);
            Assert.Equal((-15.0, 0.5), (lat, Math.Round(lon, 4)));
        }

        [Fact]
        public void PointAndLineHelpers()
        {
            var square = Points(0, 0, 100, 0, 100, 100, 0, 100);
            Assert.Equal(0, square.Area());
            Assert.Equal(0, square.Length());
            Assert.Equal(0, square[0].Distance(square[2]));
            Assert.Null(PointExtension.CalculateCoordinate(0, 10, square[0]));
            Assert.Null(square.Espacamento_Minimo(1));
            // Headings are measured clockwise from +y: due +x is 90 and the diagonal is 45.
            Assert.Equal(45, PointExtension.Heading(square[0], square[2]), 9);
            Assert.Equal(90, PointExtension.Heading(square[0], square[1]), 9);
            var point = new List<double> { 1, 2, 3 }.ToPoint();
            Assert.Equal(new List<double> { 1, 2, 3 }, point.ToDouble());
            // Two values give no Z.
            Assert.Null(new List<double> { 1, 2 }.ToPoint().Z);
        }

        [Fact]
        public void MergeIdenticalPointsKeepsTheLargestValue()
        {
            SpatialValue Logged(double lat, string value) => new SpatialValue { latitude = lat, longitude = -47, timeStamp = new DateTime(2024, 1, 1),
                atts = new List<MeterValue> { new MeterValue { key = "Yield", value = value, unit = "kg/ha" } } };

            // The two readings at -15 share place and time, and the larger value stays.
            var merged = new[] { Logged(-15, "5"), Logged(-15, "7.5"), Logged(-16, "1") }.MergeIdenticalPoints();
            Assert.Equal(new[] { "7.5", "1" }, merged.Select(v => v.atts.Single().value));
        }
    }
}
