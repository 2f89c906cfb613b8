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
        // status, timestamp, entry count and one 48-byte datum entry (id, checksum, version, date).
        static byte[] DatumRecord(uint id, uint entryId)
        {
            byte[] body = new byte[8 + 48];
            body[0] = 1;
            new byte[] { 54, 5, 6, 7, 8, 9 }.CopyTo(body, 1);
            body[7] = 1;
            BitConverter.GetBytes(entryId).CopyTo(body, 8);
            BitConverter.GetBytes((ushort)2).CopyTo(body, 16);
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
    }
}
