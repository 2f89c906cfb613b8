using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using RallaRia.CommonDataFramework.Plugins.RCD.Core.IO;
using RallaRia.CommonDataFramework.Plugins.RCD.Core.Util;
using Xunit;

namespace Tests
{
    public class RcdCoreTests
    {
        [Theory]
        [InlineData(Endian.Big)]
        [InlineData(Endian.Little)]
        public void BinaryWriterAndReaderRoundTripNumbersInTheChosenByteOrder(Endian order)
        {
            var stream = new MemoryStream();
            var writer = new JdBinaryWriter(stream) { ByteOrder = order };
            // 0x01020304 has four distinct bytes, so the first four bytes of the stream show the
            // chosen order directly.
            writer.Write(0x01020304);
            writer.Write((short)-2);
            writer.Write(-1234567890123L);
            writer.Write(Math.PI);
            // Values with the top bit set (uint.MaxValue, 65000 as a ushort, ulong.MaxValue - 1)
            // must read back as unsigned, not as negatives.
            writer.Write(uint.MaxValue);
            writer.Write((ushort)65000);
            writer.Write(ulong.MaxValue - 1);
            writer.Write("Aé");

            byte[] bytes = stream.ToArray();
            Assert.Equal(order == Endian.Big ? new byte[] { 1, 2, 3, 4 } : new byte[] { 4, 3, 2, 1 }, bytes.Take(4));

            var reader = new JdBinaryReader(new MemoryStream(bytes)) { ByteOrder = order };
            Assert.Equal(0x01020304, reader.ReadInt32());
            Assert.Equal(-2, reader.ReadInt16());
            Assert.Equal(-1234567890123L, reader.ReadInt64());
            Assert.Equal(Math.PI, reader.ReadDouble());
            Assert.Equal(uint.MaxValue, reader.ReadUInt32());
            Assert.Equal(65000, reader.ReadUInt16());
            Assert.Equal(ulong.MaxValue - 1, reader.ReadUInt64());
            Assert.Equal("Aé", reader.ReadString(2));
            // The writer and reader each keep a checksum over the bytes they handled, and after
            // the same content the two agree.
            Assert.Equal(writer.Checksum, reader.Checksum);
            // Fewer than two bytes remain after the string, so a further Int16 read hits the end
            // of the stream.
            Assert.Throws<EndOfStreamException>(() => reader.ReadInt16());
        }

        [Fact]
        public void StreamUtilExtractsFromThePositionAndRefusesShortStreams()
        {
            var stream = new MemoryStream(new byte[] { 9, 0x01, 0x02, 0x01, 0x02, 0, 0, 0, 0, 0, 0, 0, 7, 0xAA });
            // Position 1 skips the leading 9, because extraction starts at the current position.
            stream.Position = 1;
            // With no order argument, the bytes 01 02 read little-endian as 0x0201.
            Assert.Equal(0x0201, stream.ExtractInt16());
            Assert.Equal(0x0102, StreamUtil.ExtractInt16(stream, Endian.Big));
            // Bytes 5 to 12 are seven zeros followed by 7, and little-endian order puts the 7 in
            // the top byte.
            Assert.Equal(0x0700000000000000L, StreamUtil.ExtractInt64(stream, Endian.Little));
            // The offset counts from the current position, index 13, so the byte returned is 0xAA
            // and not the 9 at index 0.
            Assert.Equal(new byte[] { 0xAA }, stream.ExtractBytes(0, 1));
            // Only two bytes, 7 and 0xAA, remain for a four-byte read.
            stream.Position = 12;
            Assert.Throws<EndOfStreamException>(() => StreamUtil.ExtractInt32(stream, Endian.Big));
            // A failed read leaves the position where it was.
            Assert.Equal(12, stream.Position);

            // Decompress reads past its 4096-byte chunk until the data ends.
            var data = Enumerable.Range(0, 10000).Select(i => (byte)(i % 251)).ToArray();
            var packed = new MemoryStream();
            using (var gz = new GZipStream(packed, CompressionMode.Compress)) gz.Write(data, 0, data.Length);
            Assert.Equal(data, StreamUtil.Decompress(packed.ToArray()));
        }

        [Fact]
        public void XmlUtilDetectsTheDeclaredEncodingAndReportsWhatIsMissing()
        {
            string dir = Child.NewFolder();
            string latin = Path.Combine(dir, "latin.xml");
            // Code page 28591 is ISO-8859-1, matching the declaration. é lies outside ASCII, so
            // its byte differs from its UTF-8 form.
            File.WriteAllBytes(latin, Encoding.GetEncoding(28591).GetBytes("<?xml version=\"1.0\" encoding=\"ISO-8859-1\"?><a>é</a>"));
            Assert.Equal(28591, XmlUtil.DetectEncoding(latin).CodePage);

            // There is no declaration here, so the UTF-16 byte-order mark alone decides. Plain
            // ASCII with neither mark nor declaration is reported as UTF-8.
            var utf16 = new MemoryStream(Encoding.Unicode.GetPreamble().Concat(Encoding.Unicode.GetBytes("<a/>")).ToArray());
            Assert.Equal(Encoding.Unicode.CodePage, XmlUtil.DetectEncoding(utf16).CodePage);
            Assert.Equal(Encoding.UTF8.CodePage, XmlUtil.DetectEncoding(new MemoryStream(Encoding.ASCII.GetBytes("<a/>"))).CodePage);

            string missing = Path.Combine(dir, "none.xml");
            var notFound = Assert.Throws<FileNotFoundException>(() => XmlUtil.DetectEncoding(missing));
            Assert.Contains(missing, notFound.Message);
        }
    }
}
