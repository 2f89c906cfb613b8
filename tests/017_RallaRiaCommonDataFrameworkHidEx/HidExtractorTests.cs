using System;
using System.IO;
using System.Linq;
using RallaRia.CommonDataFramework.HidExtractor;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Utilities;
using RallaRia.Representation.RepresentationSystem;
using Xunit;

namespace Tests
{
    public class HidExtractorTests
    {
        /// <summary>
        /// The file name chooses the layout, so each test writes its rows under the name it needs.
        /// </summary>
        private static string WriteHidFile(string name, params string[] lines)
        {
            var path = Path.Combine(Child.NewFolder(), name);
            File.WriteAllLines(path, lines);
            return path;
        }

        [Fact]
        public void ModuleFileIsMappedToOneDocumentationPerFieldWithItsModulesAndValues()
        {
            var path = WriteHidFile("MODULE01.TXT",
                "Module ID,Module SN,Lat,Lon,GMT Date,GMT Time,Tag Count,Gin Client ID,Farm,Field,Variety,Machine SN,Moisture (%),Diameter (cm),Weight (kg)",
                "M1,SN1,33.5,-101.8,2024-09-15,14:30:00,2,Smith,North,Field1,DP1646,PIN123,9.5,228,2250",
                "M2,No SN,33.6,-101.9,2024-09-15,14:40:00,2,Smith,North,Field1,DP1646,PIN123,10,230,2300",
                "",
                "M3,SN3,34,-102,2024-09-16,08:00:00,1,Jones,South,Field2,,PIN123,,,");

            // The blank line is skipped, and rows are grouped by field: Field1's two modules make
            // one document and Field2's module makes another.
            var docs = new HidExtractor().Map(path).ToList();

            Assert.Equal(2, docs.Count);
            var doc = docs[0];
            Assert.Equal("Field1", doc.Field.Name);
            Assert.Equal("Smith", doc.Field.Client.Name);
            Assert.Equal("North", doc.Field.Farm.Name);
            Assert.Equal("GS3_2630", doc.DisplayInformation.DisplayName);
            Assert.True(doc.Properties.IsHid);
            // The document id is hashed from the first module's id.
            Assert.Equal(new IdGenerator().Generate("M1"), doc.Id);

            var session = Assert.Single(doc.GetSessions());
            Assert.Equal("PIN123", session.Machine.SerialNumber);
            Assert.Equal("Field1", session.Field.Name);
            Assert.Contains(session.Properties, p => p.Key == "IsHidFile" && Equals(p.Value, true));

            var events = session.EventStream.DataItems.ToList();
            // Each module gives five events in the order below. Two modules therefore make ten
            // events, and events[9] is the second module's serial-number event.
            Assert.Equal(10, events.Count);
            Assert.Equal(new[] { EventType.round_module_forming_start, EventType.round_module_wrap_start, EventType.round_module_wrap_end,
                                 EventType.round_module_drop_end, EventType.round_module_serial_number },
                events.Take(5).Select(e => e.EventType).ToArray());
            var first = events[0];
            Assert.Equal(new DateTime(2024, 9, 15, 14, 30, 0), first.TimeStamp);
            Assert.Equal(33.5, first.Latitude);
            Assert.Equal(-101.8, first.Longitude);
            // The event identifier hashes the module id and the serial number together.
            Assert.Equal(new IdGenerator().Generate("M1", "SN1").ToString(), first.EventIdentifiers.Single().EventIdentifierValue);

            var wrap = events[1].EventAttribute;
            var diameter = wrap.VariableNumbers.Single(v => v.Representation.DomainId == RepresentationInstanceList.vrModuleDiameter.DomainId);
            Assert.Equal(228, diameter.SourceValue);
            Assert.Equal("cm", diameter.SourceUnitOfMeasure.DomainID);
            Assert.Equal(9.5, wrap.VariableNumbers.Single(v => v.Representation.DomainId == RepresentationInstanceList.vrHarvestMoisture.DomainId).SourceValue);
            Assert.Equal("DP1646", wrap.StringParams.Single(p => p.Key == "crop_variety").Value);
            Assert.Equal("2", events[2].EventAttribute.StringParams.Single(p => p.Key == "tag_count").Value);
            var weight = events[3].EventAttribute.VariableNumbers.Single();
            Assert.Equal(RepresentationInstanceList.vrModuleWeight.DomainId, weight.Representation.DomainId);
            Assert.Equal(2250, weight.SourceValue);

            // The second module's "No SN" is cleared: its serial-number event carries the id alone.
            var serial = events[9].EventAttribute.StringParams;
            Assert.Equal("M2", serial.Single().Value);
            Assert.Equal("id", serial.Single().Key);

            var other = docs[1];
            Assert.Equal("Field2", other.Field.Name);
            var otherWrap = other.GetSessions().Single().EventStream.DataItems.ElementAt(1).EventAttribute;
            // Empty moisture, diameter, weight and variety cells add no values at all, not zeros.
            Assert.Empty(otherWrap.VariableNumbers);
            Assert.Empty(otherWrap.StringParams);

            // Dot decimals are read the same where the machine's culture writes a decimal comma.
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                var item = new HidExtractor().Map(path).First().GetSessions().Single().EventStream.DataItems.First();
                Assert.Equal((33.5, -101.8), (item.Latitude, item.Longitude));
            }
            finally { System.Threading.Thread.CurrentThread.CurrentCulture = culture; }
        }

        [Fact]
        public void FileNameAndColumnCountChooseTheLayout()
        {
            Func<int, string> header = n => string.Join(",", Enumerable.Range(0, n).Select(i => "c" + i));
            // Every cell except date, time, machine and operator holds its own column number, so a
            // value read back names the column it came from.
            Func<int, string, string> row = (n, op) => string.Join(",", Enumerable.Range(0, n).Select(i =>
                i == 4 ? "2024-09-15" : i == 5 ? "14:30:00" : i == 11 ? "MACHINE7" : i == 12 ? op : i.ToString()));

            // HIDC: machine from column 11, sessions keyed by gin, producer, machine and operator.
            var hidc = new HidExtractor().Map(WriteHidFile("HIDC01.TXT", header(21), row(21, "Op1"), row(21, "Op2"))).Single();
            // Two operators under the same gin, producer and machine give two sessions.
            Assert.Equal(new[] { "MACHINE7", "MACHINE7" }, hidc.GetSessions().Select(s => s.Machine.SerialNumber));
            // 27 columns under a plain HIDC name: the extended layout (area in column 24, comment in 26).
            var wide = new HidExtractor().Map(WriteHidFile("HIDC02.TXT", header(27), row(27, "Op1"))).Single();
            var events = wide.GetSessions().Single().EventStream.DataItems.ToList();
            var wrap = events[1].EventAttribute;
            Assert.Equal(24, wrap.VariableNumbers.Single(v => v.Representation.DomainId == RepresentationInstanceList.vrModuleArea.DomainId).SourceValue);
            Assert.Equal("26", events.Single(e => e.EventType == EventType.message).EventAttribute.StringParams.Single().Value);
            // The extended layout reads moisture from column 18.
            Assert.Equal(18, wrap.VariableNumbers.Single(v => v.Representation.DomainId == RepresentationInstanceList.vrHarvestMoisture.DomainId).SourceValue);
            // HIDC...C.770 files and unknown names have no mapper: nothing is read.
            Assert.Empty(new HidExtractor().Map(WriteHidFile("HIDC01C.770.TXT", header(21), row(21, "Op1"))));
            Assert.Empty(new HidExtractor().Map(WriteHidFile("OTHER.TXT", header(21), row(21, "Op1"))));
        }
    }
}
