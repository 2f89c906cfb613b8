using System;
using System.IO;
using System.Linq;
using BelviTia;
using Xunit;

namespace Tests
{
    public class BelviTiaTests
    {
        // A dataset built by the test: the library's own dataset class needs card files.
        class TestDataset : ICNHV2Dataset
        {
            public TestDataset(int id, CNHV2DatasetType type) { ID = id; Type = type; }
            public int BadSampleCount => 0;
            public ICNHV2DatasetSampleColl DatasetSampleCollection => null;
            public int ID { get; }
            public ICNHV2PropertyColl PropertyCollection => null;
            public CNHV2DatasetType Type { get; }
            public void FreeSampleCollection() { }
        }

        [Fact]
        public void FactoryRefusesEveryKey()
        {
            Assert.False(CNHV2ClassFactory.CreateInstanceLic("YOUR-IXRAREX-LICENSE-KEY", out ICNHV2Card card));
            Assert.Null(card);
            Assert.False(CNHV2ClassFactory.CreateInstanceLic("", out ICNHV2SetupCard setupCard));
            Assert.Null(setupCard);
        }

        [Fact]
        public void HiddenStringsStopTheJobsThatNeedThem()
        {
            Assert.Equal(9948, Assert.Throws<HiddenStringException>(() => StringResources.LookupString(9948)).Id);
            var e = Assert.Throws<TypeInitializationException>(() => V2_SUID.GenerateSUID());
            Assert.IsType<HiddenStringException>(e.InnerException);
            Assert.Throws<HiddenStringException>(() => new DataCard(Child.NewFolder()));
        }

        [Fact]
        public void DatasetCollectionFindsFirstOfTypeAndIndexesOneBased()
        {
            var coll = new DatasetCollection();
            coll.Add(new TestDataset(1, CNHV2DatasetType.CNHV2DatasetTypeAppRate));
            coll.Add(new TestDataset(2, CNHV2DatasetType.CNHV2DatasetTypeCotton));
            coll.Add(new TestDataset(3, CNHV2DatasetType.CNHV2DatasetTypeCotton));
            ICNHV2DatasetColl iface = coll;

            ICNHV2Dataset found = null;
            Assert.True(iface.IsDatasetInColl(CNHV2DatasetType.CNHV2DatasetTypeCotton, ref found));
            Assert.Equal(2, found.ID);
            found = null;
            Assert.False(iface.IsDatasetInColl(CNHV2DatasetType.CNHV2DatasetTypeGrainHarvest, ref found));
            Assert.Null(found);

            Assert.Equal(3, iface.Count);
            Assert.Same(iface.get_Entry(0), iface[1]);
            Assert.Equal(new[] { 1, 2, 3 }, iface.Cast<ICNHV2Dataset>().Select(d => d.ID));
        }

        // One boundary vehicle datum record as it stands in a card file: header, then suppression
        // status, timestamp, entry count and one 48-byte datum entry (id, checksum, version, date:
        // year × 10000, here 20245000, the middle of 2024).
        static byte[] DatumRecord(uint id, uint entryId)
        {
            byte[] body = new byte[8 + 48];
            body[0] = 1;
            new byte[] { 54, 5, 6, 7, 8, 9 }.CopyTo(body, 1);
            body[7] = 1;
            BitConverter.GetBytes(entryId).CopyTo(body, 8);
            BitConverter.GetBytes((ushort)2).CopyTo(body, 16);
            BitConverter.GetBytes(20245000u).CopyTo(body, 18);
            var header = new RecordHeader
            {
                Signature = new[] { (byte)'C', (byte)'N', (byte)'H', (byte)'1' },
                RecLength = (uint)body.Length,
                RecVersion = 1,
                RecType = (byte)V2Record.V2RecTypes.BoundaryVehicleDatum,
                ID = BitConverter.GetBytes(id).Concat(new byte[4]).ToArray(),
                TimeStamp = new CompactTimestamp(54, 1, 2, 3, 4, 5),
            };
            byte[] head = new byte[header.GetSizeOf()];
            header.WriteByteBuffer(ref head, head.Length);
            head[4] = (byte)(head.Skip(9).Sum(b => b) + body.Sum(b => b));
            return head.Concat(body).ToArray();
        }

        static V2Record Read(byte[] bytes, out bool skipped)
        {
            return V2Record.Read(new BinaryReader(new MemoryStream(bytes), System.Text.Encoding.ASCII), out skipped);
        }

        [Fact]
        public void RecordIsReadFromItsBytesAndWrittenBackUnchanged()
        {
            byte[] bytes = DatumRecord(7, 3001);
            var record = Assert.IsType<BoundaryVehicleDatumRecord>(Read(bytes, out bool skipped));
            Assert.False(skipped);
            Assert.Equal(7u, record.GetId());
            Assert.Equal(new DateTime(2024, 1, 2, 3, 4, 5), record.GetTimestamp());
            Assert.Equal(3001.0, ((HeaderRecord)Assert.Single(record.b())).GetVersion());

            var written = new MemoryStream();
            record.Write(new BinaryWriter(written));
            Assert.Equal(bytes, written.ToArray());
        }

        [Fact]
        public void RecordWithBadChecksumIsSkipped()
        {
            byte[] bytes = DatumRecord(7, 3001);
            bytes[4]++;
            Assert.Null(Read(bytes, out bool skipped));
            Assert.True(skipped);
        }

        [Fact]
        public void DataFileLoadsTheRecordsOfItsFile()
        {
            string path = Path.Combine(Child.NewFolder(), "datum");
            File.WriteAllBytes(path, DatumRecord(1, 11).Concat(DatumRecord(2, 22)).ToArray());

            var file = new VehicleDatumFile(path, true);
            Assert.Equal(2, file.GetRecordCount());
            Assert.Equal(1u, file.GetVehicleDatum().GetId());
            Assert.Equal(22.0, ((HeaderRecord)((BoundaryVehicleDatumRecord)file.GetRecord(1)).b()[0]).GetVersion());
        }

        [Fact]
        public void MergeMatchesRecordsWhateverTheirOrder()
        {
            string dir = Child.NewFolder();
            File.WriteAllBytes(Path.Combine(dir, "local"), DatumRecord(1, 11).Concat(DatumRecord(2, 22)).ToArray());
            File.WriteAllBytes(Path.Combine(dir, "other"), DatumRecord(2, 22).Concat(DatumRecord(1, 11)).ToArray());
            var file = new VehicleDatumFile(Path.Combine(dir, "local"), false);
            file.MergeFrom(new VehicleDatumFile(Path.Combine(dir, "other"), true));
            Assert.Equal(2, file.GetRecordCount());
        }
    

        // A record as it stands in a card file, with the given type, id (string or number) and name.
        static byte[] Rec(V2Record.V2RecTypes type, object id, string name, byte[] body)
        {
            var header = new RecordHeader
            {
                Signature = new[] { (byte)'C', (byte)'N', (byte)'H', (byte)'1' },
                RecLength = (uint)body.Length,
                RecVersion = 1,
                RecType = (byte)type,
                ID = id is string s ? System.Text.Encoding.ASCII.GetBytes(s) : BitConverter.GetBytes((uint)id).Concat(new byte[4]).ToArray(),
                RecName = name,
                TimeStamp = new CompactTimestamp(54, 1, 2, 3, 4, 5),
            };
            byte[] head = new byte[header.GetSizeOf()];
            header.WriteByteBuffer(ref head, head.Length);
            head[4] = (byte)(head.Skip(9).Sum(b => b) + body.Sum(b => b));
            return head.Concat(body).ToArray();
        }

        [Fact]
        public void GpsPositionOfVersion3IsWrittenBackUnchanged()
        {
            // Version 3 carries 9 bytes more than version 2; the version byte is within the
            // checksum's range, so the checksum is summed again.
            byte[] gps = Rec(V2Record.V2RecTypes.GpsLog, 5u, "GPS", Enumerable.Range(1, 50).Select(b => (byte)b).ToArray());
            gps[9] = 3;
            gps[4] = (byte)gps.Skip(9).Sum(b => b);
            var written = new MemoryStream();
            Read(gps, out _).Write(new BinaryWriter(written));
            Assert.Equal(gps, written.ToArray());
        }

        static byte[] Bytes(params object[] values)
        {
            var stream = new MemoryStream();
            var writer = new BinaryWriter(stream);
            foreach (object v in values)
            {
                switch (v)
                {
                    case byte b: writer.Write(b); break;
                    case short h: writer.Write(h); break;
                    case ushort u: writer.Write(u); break;
                    case int n: writer.Write(n); break;
                    case uint n: writer.Write(n); break;
                    case float f: writer.Write(f); break;
                    case double d: writer.Write(d); break;
                    case string t: writer.Write(System.Text.Encoding.ASCII.GetBytes(t.PadRight(8, '\0'))); break;
                }
            }
            return stream.ToArray();
        }

        static T Body<T>(Func<RecordHeader, BinaryReader, T> make, params object[] values)
        {
            byte[] body = Bytes(values);
            return make(new RecordHeader { RecLength = (uint)body.Length, RecVersion = 1 }, new BinaryReader(new MemoryStream(body)));
        }

        // A grid prescription: its header file (product, default rate) and its polygons file, two
        // triangles at rates 100 and 200 around 45 S, 50 W.
        static string WritePrescription()
        {
            string dir = Child.NewFolder();
            string path = Path.Combine(dir, "Rx1.v2");
            File.WriteAllBytes(path, Rec(V2Record.V2RecTypes.PrescriptionSetup, "RX000001", "Rx A",
                Bytes((byte)0, 200.0, 200.0, 2u, "PR000001", (byte)4, 55000.0)));
            byte[] Triangle(uint id, double rate) => Rec(V2Record.V2RecTypes.PrescriptionPolygons, id, "Rx A",
                Bytes(rate, (short)-45, (short)-50, (ushort)3, 0, 0, 1000000, 0, 0, 1000000));
            File.WriteAllBytes(Path.Combine(dir, "Rx1g"), Triangle(0, 100).Concat(Triangle(1, 200)).ToArray());
            return path;
        }

        [Fact]
        public void PrescriptionIsReadWithOneRateAPolygonAndItsProductIsWrittenBack()
        {
            string path = WritePrescription();
            ICNHV2Prescription read = new PrescriptionSource(new PrescriptionSetupFile(path, false), null);
            Assert.Equal(("RX000001", "Rx A", "PR000001"), (read.SUID, read.Name, read.ProductSUID));
            Assert.Equal(CNHV2ProductForm.CNHV2ProductFormSeed, read.ProductForm);
            Assert.Equal(55000.0, read.DefaultApplicationRate);
            Assert.Equal(2, read.SpatialPolygonCollection.Count);
            Assert.Equal(new object[] { 100.0, 200.0 }, read.AttributeCollection.Cast<ICNHV2Attribute>().Select(a => a.Value));
            ICNHV2SpatialPoint corner = read.SpatialPolygonCollection.Entry(1).SpatialPointCollection.Entry(1);
            Assert.Equal((-44.99, -50.0), (Math.Round(corner.Latitude, 6), Math.Round(corner.Longitude, 6)));

            var coll = new PrescriptionList();
            coll.c(read);
            ICNHV2Prescription found = null;
            string suid = "RX000001";
            Assert.True(coll.IsPrescriptionInColl(ref suid, ref found));

            var file = new PrescriptionSetupFile(path, false);
            ICNHV2SetupPrescription setup = new SetupPrescription(file);
            setup.ProductSUID = "PR000002";
            setup.DefaultApplicationRate = 1.5;
            ((DataFile)file).Save();
            read = new PrescriptionSource(new PrescriptionSetupFile(path, true), null);
            Assert.Equal(("PR000002", 1.5, 2), (read.ProductSUID, read.DefaultApplicationRate, read.SpatialPolygonCollection.Count));

            // A new polygon is a new record, whose signature is a hidden string.
            Assert.Equal(11592, Assert.Throws<HiddenStringException>(() => setup.NewPolygon(300)).Id);
        }

        [Fact]
        public void SampleAttributesFollowTheirLogRecords()
        {
            // Crop flow is brought to the load's standard moisture (15 %); protein only with 5 constituents or more.
            CropSource crop = Body((h, r) => new CropSource(h, r), 10f, 20f, 12f);
            var sample = new DatasetSample();
            sample.SetCropSources(null, null, crop, Body((h, r) => new FlowSource(h, r), 0u, 0f, 0f, 15f, 0u, 2u), null);
            Assert.Equal(new[] { Math.Round(10 * 80 / 85.0, 5), 20.0 }, sample.AttributeCollection.Cast<ICNHV2Attribute>().Select(a => Math.Round((double)a.Value, 5)));
            sample = new DatasetSample();
            sample.SetCropSources(null, null, crop, Body((h, r) => new FlowSource(h, r), 0u, 0f, 0f, 15f, 0u, 5u), null);
            ICNHV2Attribute protein = null;
            Assert.True(sample.AttributeCollection.IsAttributeInColl(CNHV2AttributeType.CNHV2AttributeTypeProtein, ref protein));
            Assert.Equal(12.0, (double)protein.Value);

            // Engine readings appear only where the trip's flag is set: coolant temperature (a
            // reading, flag a) and coolant out of range (a flag, flag i).
            sample = new DatasetSample();
            sample.SetStatusSources(null, null, Body((h, r) => new ExtendedSummary(h, r), 1u | (1u << 8)),
                Body((h, r) => new EngineSource(h, r), 90f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 1u));
            Assert.Equal(new[] { "CNHV2AttributeTypeCoolantTemperature", "CNHV2AttributeTypeCoolantTemperatureOOR" },
                sample.AttributeCollection.Cast<ICNHV2Attribute>().Select(a => a.Type.ToString()));
            Assert.Equal(new object[] { 90.0, true }, sample.AttributeCollection.Cast<ICNHV2Attribute>().Select(a => a.Value));
        }

        [Fact]
        public void DatumEntriesAreFoundByObstacleIdAndNewOnesJoinTheRecord()
        {
            var record = (BoundaryVehicleDatumRecord)Read(DatumRecord(7, 3001), out _);
            var datums = new DatumCollection();
            datums.a(record);
            ICNHV2SetupDatum found = null;
            Assert.True(datums.e.b(3001, ref found));
            Assert.False(datums.e.b(3002, ref found));

            DatumEntry created = datums.e.c();
            created.EPSG = 4326;
            created.IsRecorded = true;
            created.ReferenceDate = new DateTime(2024, 12, 31, 12, 0, 0);
            Assert.Equal(2, record.b().Count);
            Datum read = new DatumList(record).e.Entry(1);
            Assert.Equal((4326.0, true), (read.EPSG, read.IsRecorded));
            // The year's fraction is over its days, 366 in 2024: half of 2024 is 2 July, and a date set,
            // the leap year's last day too, reads back within the record's step (a ten-thousandth of a
            // year, under an hour) before it.
            Assert.Equal("2024-07-02 00:00", new DatumList(record).e.Entry(0).ReferenceDate.ToString("yyyy-MM-dd HH:mm"));
            Assert.InRange(read.ReferenceDate, new DateTime(2024, 12, 31, 11, 0, 0), new DateTime(2024, 12, 31, 12, 0, 0));

            datums.e.d(read, out ICNHV2SetupDatum copy);
            Assert.Equal((4326.0, true, 3), (copy.EPSG, copy.IsRecorded, record.b().Count));
        }

        // A card whose setup files the test hands in (a card's own file names are hidden strings).
        class TestCard : DataCard
        {
            public TestCard(OperatorSetupFile operators) { SetGeometry(operators); }
        }

        [Fact]
        public void CardsReadTheirSetupFilesAndStopAtTheirHiddenFileNames()
        {
            string path = Path.Combine(Child.NewFolder(), "operators.v2");
            File.WriteAllBytes(path, Rec(V2Record.V2RecTypes.OperatorSetup, "OP000001", "ANA", new byte[4])
                .Concat(Rec(V2Record.V2RecTypes.OperatorSetup, "OP000002", "RUI", new byte[4])).ToArray());
            ICNHV2Card card = new CNHV2Card(new TestCard(new OperatorSetupFile(path, true)));
            Assert.Equal(new[] { "ANA", "RUI" }, card.OperatorCollection.Cast<ICNHV2Operator>().Select(o => o.Name));
            ICNHV2Operator found = null;
            string suid = "OP000002";
            Assert.True(card.OperatorCollection.IsOperatorInColl(ref suid, ref found));
            Assert.Equal("RUI", found.Name);

            // Opening a card stops at its handshake file's name, finding its farms at their folder's name.
            string folder = Child.NewFolder();
            Assert.Equal(9948, Assert.Throws<HiddenStringException>(() => new CNHV2Card().OpenCard(folder)).Id);
            Assert.Equal(9962, Assert.Throws<HiddenStringException>(() => card.FarmCollection).Id);
        }
    }
}
