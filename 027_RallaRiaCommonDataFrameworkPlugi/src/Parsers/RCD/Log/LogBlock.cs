/*
 * Gives access to one block of a log stream that ends at a known position. The constructor reads
 * the block header and remembers where the rows begin. DefinitionRow and DataRows each move the
 * shared stream back to that point and start a new LogBlockDataRowIterator on it. The static Skip
 * walks the rows without keeping values, only to count data rows and move the stream past the
 * block.
 */
using System.IO;
using RallaRia.CommonDataFramework.Plugins.RCD.Core.IO;
using RallaRia.CommonDataFramework.Plugins.RCD.Core.Util;

namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Parsers.RCD.Log
{
    public class LogBlock
    {
        private long _startPos;
        private long _endPos;
        private LogBlockHeader _header;
        private Stream _stream;

        public LogBlock(Stream stream, long endPos)
        {
            Init(stream, endPos, LogFileParser.CreateReader(stream));
        }

        /// <summary>
        /// This causes the block to read the definition row of the log if it hasn't already
        /// and then return a reference to the definition row 
        /// to the caller. The caller does not have to do any of the work to get it.
        /// </summary>
        public LogBlockDefRow DefinitionRow
        {
            get
            {
                LogBlockDataRowIterator iterator = CreateIterator();
                iterator.MoveNext(); //Parses definition and first data row at start location
                return iterator.DefinitionRow;
            }
        }

        public LogBlockDataRowIterator DataRows
        {
            get
            {
                return CreateIterator();
            }
        }

        /// <summary>
        /// Returns the number of Data rows before the Final row or endPos. The first row must be
        /// the definition, because later Redefinition and Data rows are sized from it; a definition
        /// anywhere else raises InvalidDataException. An EndOfStreamException, including the one
        /// thrown for an unknown row type, is absorbed: the stream moves to endPos and the count so
        /// far is returned.
        /// </summary>
        internal static int Skip(Stream stream, long endPos)
        {
            int count = 0;
            bool final = false;
            bool isDefinitionFirst = true;
            JdBinaryReader reader = LogFileParser.CreateReader(stream);
            LogBlockHeader header = new LogBlockHeader(reader);
            LogBlockDefRow defRow = new LogBlockDefRow();
            try
            {
                while (!final && stream.Position < endPos)
                {
                    short type = StreamUtil.ExtractInt16(stream, Endian.Little);
                    LogBlockRowType rowType = (LogBlockRowType)type;
                    switch (rowType)
                    {
                        case LogBlockRowType.Definition:
                            if (!isDefinitionFirst)
                            {
                                throw new InvalidDataException(SpatialTools.RcdLogDefRowNotFirstError);
                            }
                            defRow = new LogBlockDefRow(header, stream, false);
                            break;
                        case LogBlockRowType.Redefinition:
                            LogBlockRedefRow.Skip(defRow, stream);
                            break;
                        case LogBlockRowType.Data:
                            count++;
                            LogBlockDataRow.Skip(defRow, stream);
                            break;
                        case LogBlockRowType.Final:
                            final = true;
                            break;
                        default:
                            throw new EndOfStreamException(string.Format(SpatialTools.InvalidEnumeratedTypeErrorFmt, type));
                    }
                    // Cleared after every row, whatever its type, so only the very first row may
                    // be a definition.
                    isDefinitionFirst = false;
                }
            }
            catch (EndOfStreamException)
            {
                stream.Position = endPos;
            }
            return count;
        }

        private void Init(Stream stream, long endPos, JdBinaryReader reader)
        {
            _stream = stream;
            _endPos = endPos;
            _header = new LogBlockHeader(reader);
            // Taken after the header has been read, so CreateIterator starts at the first row.
            _startPos = reader.BaseStream.Position;
        }

        private LogBlockDataRowIterator CreateIterator()
        {
            _stream.Position = _startPos;
            return new LogBlockDataRowIterator(_stream, _header, _endPos);
        }
    }
}
