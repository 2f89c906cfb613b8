/*
 * Stream helpers that read a stream fully as text or as bytes, gunzip byte arrays, and pull
 * fixed-width integers from the current position in a chosen byte order through ConverterUtil.
 * Decompress wraps the bytes in a memory stream for GZipStream and reuses ReadBytesFully, which
 * copies chunks until Read returns 0.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using RallaRia.CommonDataFramework.Plugins.RCD.Core.IO;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Core.Util
{
    public static class StreamUtil
    {
        public static String ReadStringFully(Stream stream, Encoding encoding)
        {
            // Disposing the reader also disposes the stream that was passed in, so callers cannot
            // use it afterwards.
            using (var reader = new StreamReader(stream, encoding))
            {
                return reader.ReadToEnd();
            }
        }

        public static String ReadStringFully(Stream stream)
        {
            // With detection on, a byte order mark chooses the encoding; without one, UTF-8 is
            // used.
            using (var reader = new StreamReader(stream, true))
            {
                return reader.ReadToEnd();
            }
        }

        public static byte[] Decompress(byte[] compressedBytes)
        {
            using (var stream = new MemoryStream(compressedBytes))
            {
                return PerformDecompression(stream);
            }
        }

        public static byte[] ReadBytesFully(Stream stream, long initialLength)
        {
            // initialLength only sizes the chunk buffer. For example, 32768 against a 100000-byte
            // stream takes reads of 32768, 32768, 32768 and 1696 bytes, then a final 0. A length
            // of zero ends the loop at once and returns an empty array.
            var buffer = new Byte[initialLength];

            using (var ms = new MemoryStream())
            {
                int read;
                do
                {
                    read = stream.Read(buffer, 0, buffer.Length);

                    if (read > 0)
                    {
                        ms.Write(buffer, 0, read);
                    }
                } while (read > 0);

                return ms.ToArray();
            }
        }

        /// <summary>
        /// Without an order it reads little-endian, the order of the RCD log files whose Skip
        /// methods call it that way.
        /// </summary>
        public static Int16 ExtractInt16(this Stream stream, Endian endian = Endian.Little)
        {
            // The two bytes at the current position form the value, and ConverterUtil applies the
            // byte order.
            return ConverterUtil.ToInt16(ExtractBytes(stream, 0, 2), 0, endian);
        }

        public static Int32 ExtractInt32(Stream stream, Endian endian)
        {
            return ConverterUtil.ToInt32(ExtractBytes(stream, 0, 4), 0, endian);
        }

        public static Int64 ExtractInt64(Stream stream, Endian endian)
        {
            return ConverterUtil.ToInt64(ExtractBytes(stream, 0, 8), 0, endian);
        }

        public static byte[] ExtractBytes(this Stream stream, int offset, int count)
        {
            // Remaining length is checked first, so asking for more bytes than are left throws
            // EndOfStreamException without advancing the stream. Reading Length requires a
            // seekable stream.
            if (stream.Length - stream.Position < count)
            {
                throw new EndOfStreamException();
            }

            var res = new byte[count];
            // offset indexes into the new array, not into the stream; the callers here pass 0.
            stream.Read(res, offset, count);
            return res;
        }

        private static byte[] PerformDecompression(Stream stream)
        {
            using (var gzStream = new GZipStream(stream, CompressionMode.Decompress))
            {
                // Disposing the GZipStream also disposes the memory stream beneath it; 4096 is the
                // chunk size.
                return ReadBytesFully(gzStream, 4096);
            }
        }
    }
}
