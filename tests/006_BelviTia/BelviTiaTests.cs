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

        [Fact]
        public void RecordHeaderRoundTripsThroughItsBytes()
        {
            var header = new RecordHeader
            {
                Signature = new byte[] { 1, 2, 3, 4 },
                Checksum = 0x5A,
                RecLength = 300,
                RecVersion = 2,
                RecType = 9,
                ID = new byte[] { 65, 66, 67, 68, 69, 70, 71, 72 },
                RecName = "North",
                TimeStamp = new CompactTimestamp(new DateTime(2024, 5, 6, 7, 8, 9)),
            };
            byte[] bytes = new byte[header.GetSizeOf()];
            header.WriteByteBuffer(ref bytes, bytes.Length);

            var read = new RecordHeader(new BinaryReader(new MemoryStream(bytes)));
            Assert.Equal(header.Signature, read.Signature);
            Assert.Equal(0x5A, read.Checksum);
            Assert.Equal(300u, read.rl);
            Assert.Equal(2, read.e);
            Assert.Equal(header.RecType, read.RecType);
            Assert.Equal(header.ID, read.ID);
            Assert.Equal("North", read.RecName);
            Assert.Equal(new DateTime(2024, 5, 6, 7, 8, 9), read.TimeStamp.ToDateTime());
        }
    }
}
