using System;
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.ObjectModel.Utilities;
using RallaRia.CommonDataFramework.ObjectModel.Utilities.ISO;
using RallaRia.CommonDataFramework.ObjectModel.Utilities.Log;
using RallaRia.CommonDataFramework.ObjectModel.Utilities.Spatial.Wkb;
using RallaRia.Representation.RepresentationSystem;
using Xunit;

namespace Tests
{
    public class ObjectModelUtilitiesTests
    {
        /// <summary>
        /// Values are taken as longitude, latitude pairs; the integer halving drops an odd trailing
        /// value.
        /// </summary>
        private static MultiPoint Ring(params double[] lonLat) =>
            new MultiPoint { Points = Enumerable.Range(0, lonLat.Length / 2).Select(i => new Point(lonLat[2 * i], lonLat[2 * i + 1])).ToList() };

        private static double[] Coordinates(MultiPoint ring) => ring.Points.SelectMany(p => new[] { p.Longitude, p.Latitude }).ToArray();

        [Fact]
        public void WkbConverterRoundTripsAPolygonWithAHole()
        {
            double[] outer = { 0, 0, 10, 0, 10, 10, 0, 10, 0, 0 };          // counter-clockwise
            double[] hole = { 2, 2, 4, 2, 4, 4, 2, 4, 2, 2 };               // counter-clockwise: written reversed
            var polygon = new Polygon { Exteriors = { Ring(outer) }, Interiors = { Ring(hole) } };

            byte[] wkb = new WkbConverter().ToWkb(polygon);

            // Big-endian polygon (type 3) of two rings, 5 points each, 16 bytes a point.
            Assert.Equal(new byte[] { 0, 0, 0, 0, 3, 0, 0, 0, 2, 0, 0, 0, 5 }, wkb.Take(13));
            // 9 header bytes (order byte, type, ring count), then per ring a 4-byte point count
            // and 5 × 16 point bytes: 9 + 2 × 84 = 177.
            Assert.Equal(9 + 2 * (4 + 5 * 16), wkb.Length);

            var back = Assert.IsType<Polygon>(new WkbConverter().FromWkb(wkb));
            Assert.Equal(outer, Coordinates(back.Exteriors.Single()));
            // The hole comes back clockwise, as WKB holds it.
            Assert.Equal(new double[] { 2, 2, 2, 4, 4, 4, 4, 2, 2, 2 }, Coordinates(back.Interiors.Single()));
        }

        [Fact]
        public void IdGeneratorHashesJoinedValuesAndPacksLongIds()
        {
            var ids = new IdGenerator();
            // MD5("abc") = 900150983cd24fb0d6963f7d28e17f72, taken as the Guid's bytes.
            Assert.Equal(new Guid("98500190-d23c-b04f-d696-3f7d28e17f72"), ids.Generate("abc"));
            // Values are joined with no separator: ("a", "bc") hashes as "abc".
            Assert.Equal(ids.Generate("abc"), ids.Generate("a", "bc"));
            Assert.Equal(ids.Generate("abc"), ids.GenerateWithUtf8("abc"));
            // A null among several values is written as "NULL", but a lone null gives Guid.Empty.
            Assert.Equal(ids.Generate("NULL7"), ids.Generate(null, 7));
            Assert.Equal(Guid.Empty, ids.Generate(null));
            // A DateTime is written as "yyyy-MM-dd HH:mm:ssZ" before hashing.
            Assert.Equal(ids.Generate("2024-09-15 14:30:00Z"), ids.Generate(new DateTime(2024, 9, 15, 14, 30, 0)));
            // Latin-1 and UTF-8 differ beyond ASCII.
            Assert.NotEqual(ids.Generate("é"), ids.GenerateWithUtf8("é"));

            // Two values fill the high and low 32 bits. uint.MaxValue in the high half sets the
            // sign bit, hence the unchecked cast.
            Assert.Equal(0x0000000100000002L, ids.GenerateLongId(1, 2));
            Assert.Equal(unchecked((long)0xFFFFFFFF00000000UL), ids.GenerateLongId(uint.MaxValue, 0));
            // Four values take 16 bits each, placed from the top in the order first, fourth,
            // second, third.
            Assert.Equal(0x0001000400020003L, ids.GenerateLongId(1, 2, 3, 4));
        }

        [Theory]
        [InlineData(Endian.Big)]
        [InlineData(Endian.Little)]
        public void BinaryConverterWritesAndReadsInTheChosenByteOrder(Endian order)
        {
            var converter = new BinaryConverter();
            byte[] intBytes = converter.GetBytes(0x01020304, order);
            Assert.Equal(order == Endian.Big ? new byte[] { 1, 2, 3, 4 } : new byte[] { 4, 3, 2, 1 }, intBytes);

            byte[] record = new byte[] { 0xEE }.Concat(intBytes).Concat(converter.GetBytes((short)-2, order))
                .Concat(converter.GetBytes(-1234567890123L, order)).Concat(converter.GetBytes(Math.PI, order)).ToArray();
            Assert.Equal(0x01020304, converter.ReadInt(record, 1, order));
            Assert.Equal(-2, converter.ReadShort(record, 5, order));
            Assert.Equal(-1234567890123L, converter.ReadLong(record, 7, order));
            Assert.Equal(Math.PI, converter.ReadDouble(record, 15, order));
            Assert.Equal(0xEE, record[0]);
        }

        [Fact]
        public void BinaryConverterPadsCutsAndTrimsFixedWidthText()
        {
            var converter = new BinaryConverter();
            // Short text is padded with leading zero bytes, long text keeps its first bytes, and
            // null gives all zeros.
            Assert.Equal(new byte[] { 0, 0, 0x41, 0x42 }, converter.GetBytes("AB", 4));
            Assert.Equal(new byte[] { 0x41, 0x42 }, converter.GetBytes("ABCD", 2));
            Assert.Equal(new byte[3], converter.GetBytes((string)null, 3));
            // Zero bytes around the text are trimmed on reading.
            Assert.Equal("AB", converter.ReadString(new byte[] { 0, 0x41, 0x42, 0 }, 0, 4));
            Assert.True(converter.ReadBoolean(new byte[] { (byte)'t' }, 0));
            Assert.True(converter.ReadBoolean(new byte[] { (byte)'T' }, 0));
            Assert.False(converter.ReadBoolean(new byte[] { (byte)'F' }, 0));
        }

        [Fact]
        public void DdiTableFindsEachEntryUnderItsOwnNumber()
        {
            var table = DdiDefinitionInstanceList.Definitions;
            Assert.Equal(401, table.Count);
            // Each entry sits under its own Id. The numbers are not contiguous: 406 is absent
            // while 65535 is present.
            Assert.All(table, pair => Assert.Equal(pair.Key, pair.Value.Id));
            Assert.Equal("Data Dictionary Version", table[0].Name);
            Assert.Equal("mg/m²", table[7].Unit);
            Assert.Equal("Actual Speed", table[397].Name);
            Assert.Equal("Reserved", table[65535].Name);
            Assert.False(table.ContainsKey(406));
        }

        private static MBR Mbr(double west, double south, double east, double north)
        {
            Func<double, VariableNumber> degrees = v => new VariableNumber(RepresentationInstanceList.vrLongitude, "arcdeg", v);
            return new MBR { West = degrees(west), South = degrees(south), East = degrees(east), North = degrees(north) };
        }

        [Fact]
        public void VarietyRasterCoversTheZoneRowsAndCapsItsCellCount()
        {
            // 3 m cells, 2 columns by 6 rows; the zone reaches 4.2 m north of the south edge, into the second row only.
            var variety = new VarietyInfo { ShapeLookupId = 1, Variety = new CropVariety { Id = Guid.NewGuid() } };
            var zone = Ring(-47.001, -22.001, -46.999, -22.001, -46.999, -22.0 + 4.2 / 110775.0, -47.001, -22.0 + 4.2 / 110775.0, -47.001, -22.001);
            zone.Id = 1;
            var converter = new RallaRia.CommonDataFramework.ObjectModel.Utilities.Spatial.PolygonConverter();
            // 5.9 m by 17.9 m in 3 m cells rounds up to 2 columns and 6 rows.
            var grid = converter.ConvertPolygonToRasterGrid(new Polygon { Exteriors = { zone } }, Mbr(-47.0, -22.0, -47.0 + 5.9 / 103260.0, -22.0 + 17.9 / 110775.0), new List<VarietyInfo> { variety });
            Assert.Equal((2, 6), (grid.NumberOfColumns, grid.NumberOfRows));
            Assert.All(grid.Grid, column => Assert.Equal(new[] { true, true, false, false, false, false }, column.Cells.Select(c => c.ProductId == variety.Variety.Id)));

            // 5 km by 5 km: √(25 km² / 3,145,728) ≈ 2.8 m a side, so the 3 m minimum stands (1667 columns).
            grid = converter.ConvertPolygonToRasterGrid(new Polygon(), Mbr(-47.0, -22.0, -47.0 + 5000 / 103260.0, -22.0 + 5000 / 110775.0), new List<VarietyInfo>());
            // 5000 / 3 = 1666.7, rounded up to 1667.
            Assert.Equal(1667, grid.NumberOfColumns);
        }

        private static WorkingData Data(long id, Representation representation = null) => new WorkingData { Id = id, Representation = representation };

        [Fact]
        public void AllocationMergeJoinsTheOtherFunctionsDataOntoSharedElements()
        {
            var pd = Data(10);
            var e1 = new WorkingElement { Id = 100, WorkingData = new List<WorkingData> { pd } };
            var e2 = new WorkingElement { Id = 101, ParentElement = e1 };
            e1.ChildElements = new List<WorkingElement> { e2 };
            var primary = new WorkingFunction
            {
                Id = 1, WorkingData = new List<WorkingData> { pd }, WorkingElements = new List<WorkingElement> { e1, e2 },
                Ranks = new List<Rank> { new Rank { Id = 1000, WorkingElements = new List<WorkingElement> { e1, e2 } } }
            };
            var od = Data(20);
            var other = new WorkingFunction
            {
                Id = 2, WorkingData = new List<WorkingData> { od },
                WorkingElements = new List<WorkingElement> { new WorkingElement { Id = 100, WorkingData = new List<WorkingData> { od } }, new WorkingElement { Id = 101 } }
            };
            var allocation = new ProductAllocation { WorkingFunction = primary };

            // Merge returns a new allocation and a new function. The other function's data follow
            // the primary's and hang on the element with the same Id.
            var merged = new ProductionAllocationMerger().Merge(allocation, other);

            Assert.NotSame(allocation, merged);
            var function = merged.WorkingFunction;
            Assert.NotSame(primary, function);
            Assert.Equal(1, function.Id);
            Assert.Equal(new long[] { 10, 20 }, function.WorkingData.Select(d => d.Id));
            var elements = function.WorkingElements.ToList();
            Assert.Equal(new long[] { 10, 20 }, elements[0].WorkingData.Select(d => d.Id));
            Assert.Same(elements[0], function.WorkingData.Last().WorkingElements.Single());
            Assert.Same(elements[0], elements[1].ParentElement);
            Assert.Same(elements[1], elements[0].ChildElements.Single());
            var rank = function.Ranks.Single();
            Assert.Equal(elements, rank.WorkingElements);
            Assert.Same(rank, elements[0].ParentRank);
            Assert.Equal(new long[] { 10, 20 }, rank.WorkingData.Select(d => d.Id));
            // There is one equipment data use per working data, in the merged order.
            Assert.Equal(new long[] { 10, 20 }, merged.EquipmentDataUses.Select(u => u.WorkingData.Id));
            // The caller's function is left as it was.
            Assert.Single(primary.WorkingData);
            Assert.Single(e1.WorkingData);
        }

        [Fact]
        public void FunctionsThatShareDataOrDifferInElementsAreNotMerged()
        {
            var merger = new WorkingFunctionMerger();
            Func<long, double, WorkingFunction> function = (dataId, width) => new WorkingFunction
            {
                WorkingData = new List<WorkingData> { Data(dataId) },
                WorkingElements = new List<WorkingElement> { new WorkingElement { Id = 5, Width = new VariableNumber(RepresentationInstanceList.vrSectionWidth, "m", width) } }
            };
            var primary = function(1, 3);
            // The same data id (1) is not merged, nor is a different width on element 5 (4 m
            // against 3 m), nor null. Only distinct data on elements of equal width merge.
            Assert.Same(primary, merger.MergeWorkingFunction(primary, function(1, 3)));
            Assert.Same(primary, merger.MergeWorkingFunction(primary, function(2, 4)));
            Assert.Same(primary, merger.MergeWorkingFunction(primary, (WorkingFunction)null));
            Assert.NotSame(primary, merger.MergeWorkingFunction(primary, function(2, 3)));
        }

        [Fact]
        public void MergeOptionsCopyEachMissingRepresentationOnceIntoTheFunctionAndItsRanks()
        {
            var rank = new Rank { Id = 1 };
            var primary = new WorkingFunction { WorkingData = new List<WorkingData> { Data(1, RepresentationInstanceList.vrAirTemperature) }, Ranks = new List<Rank> { rank } };
            var options = new MergeOptions
            {
                RepresentationsToCopy = new List<Representation> { RepresentationInstanceList.vrWindSpeed, RepresentationInstanceList.vrAirTemperature },
                DataCollectionWorkingFunctions = new List<WorkingFunction>
                {
                    new WorkingFunction { WorkingData = new List<WorkingData> { Data(5, RepresentationInstanceList.vrWindSpeed), Data(6, RepresentationInstanceList.vrAirTemperature), Data(9) } },
                    new WorkingFunction { WorkingData = new List<WorkingData> { Data(7, RepresentationInstanceList.vrWindSpeed), Data(8, RepresentationInstanceList.vrRelativeHumidity) } }
                }
            };

            var allocation = new ProductAllocation { WorkingFunction = primary };
            // With options, the allocation is merged in place and returned as it is.
            Assert.Same(allocation, new ProductionAllocationMerger().Merge(allocation, options));

            Assert.Same(primary, allocation.WorkingFunction);
            // Wind speed is copied once, from the first function that has it (5, not 7). Air
            // temperature is already present. Data with no representation or an unlisted one are
            // skipped.
            Assert.Equal(new long[] { 1, 5 }, primary.WorkingData.Select(d => d.Id));
            // The rank receives only the copied data, not the function's own.
            Assert.Equal(new long[] { 5 }, primary.Ranks.Single().WorkingData.Select(d => d.Id));
            // With no representations to copy, the function is returned untouched.
            Assert.Same(primary, new WorkingFunctionMerger().MergeWorkingFunction(primary, new MergeOptions()));
        }
    }
}
