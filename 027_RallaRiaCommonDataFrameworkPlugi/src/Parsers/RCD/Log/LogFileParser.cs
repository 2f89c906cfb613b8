/*
 * Entry point for reading a log file from a byte array or from a path opened for shared reading,
 * producing a LogBlockIterator over its blocks. It also supplies the little-endian binary reader
 * that the row and column classes create over a stream.
 */
using System;
using System.IO;
using RallaRia.CommonDataFramework.Plugins.RCD.Core.IO;

namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Parsers.RCD.Log
{
    public class LogFileParser : FileParser<LogBlockIterator, LogBlock>
    {
        #region Constructors

        public LogFileParser(byte[] fileBytes)
            : base(fileBytes)
        {
        }

        public LogFileParser(string filePath)
            : base(filePath, FileMode.Open, FileAccess.Read, FileShare.Read)
        {
        }
        #endregion

        public override LogBlockIterator Parse()
        {
            return Parse(false);
        }

        /// <summary>
        /// The base class supplies the stream and its length. The iterator gets the CreateStream
        /// factory, the stream, the length minus one (a length of 100 gives 99) and the caching
        /// flag. If anything throws, the stream opened here is closed and the exception is rethrown
        /// with its stack trace intact.
        /// </summary>
        public LogBlockIterator Parse(bool cacheLogBlocks)
        {
            Stream stream = null;
            try
            {
                long streamLength;
                stream = CreateStream(out streamLength);
                return new LogBlockIterator(CreateStream, stream, streamLength - 1, cacheLogBlocks);
            }
            catch (Exception)
            {
                if (stream != null)
                    stream.Close();
                throw;
            }
        }

        internal static JdBinaryReader CreateReader(Stream stream)
        {
            var reader = new JdBinaryReader(stream);
            reader.ByteOrder = Endian.LittleEndian;
            return reader;
        }
    }
}
