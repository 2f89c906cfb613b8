/*
 * Reads the definition row of a log block: a discarded Int16, a column count, then one typed
 * column definition per column. Each definition is parsed by the choice or delta column class for
 * its type code. Columns get consecutive indexes in file order. MaskLen gives the number of bytes
 * a per-column bit mask needs, which redefinition rows read and test with IsBitSet. A stream-based
 * constructor can instead skip the row, advancing past the same layout without building columns.
 * The row also holds the previous and current data rows, and redefinition parsing writes values
 * into the current one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using RallaRia.CommonDataFramework.Plugins.RCD.Core.IO;
using RallaRia.CommonDataFramework.Plugins.RCD.Core.Util;

namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Parsers.RCD.Log
{
    public class LogBlockDefRow : LogBlockRow
    {
        private readonly List<LogBlockDefCol> _columns = new List<LogBlockDefCol>();
        private readonly Dictionary<string, LogBlockDefCol> _columnMap = new Dictionary<string, LogBlockDefCol>();

        public LogBlockDefRow()
        {
        }

        public LogBlockDefRow(LogBlockHeader header, JdBinaryReader reader)
            : base(LogBlockRowType.Definition, reader, header.Encoding)
        {
            Init(header, reader);
        }
        /// <summary>
        /// When skip is true only the stream position moves, and Header, Columns and MaskLen stay
        /// at their defaults (null, empty and 0).
        /// </summary>
        public LogBlockDefRow(LogBlockHeader header, Stream stream, bool skip)
            : base(LogBlockRowType.Definition, stream, header.Encoding, skip)
        {
            if (skip)
            {
                Skip(stream);
                return;
            }
            var reader = LogFileParser.CreateReader(stream);
            Init(header, reader);
        }

        public LogBlockHeader Header { get; private set; }
        public int MaskLen { get; private set; }
        #region offset mapping

        public IList<LogBlockDefCol> Columns
        {
            get
            {
                return _columns;
            }
        }
        public LogBlockDefCol this[string name]
        {
            get
            {
                return GetColumn(name);
            }
        }

        #endregion

        #region move determination

        internal LogBlockDataRow PreviousRow { get; set; }
        internal LogBlockDataRow CurrentRow { get; set; }

        #endregion
        /// <summary>
        /// The name map is built from the column list on the first lookup. With duplicate names the
        /// later column wins. A name that is not present makes the Dictionary indexer throw
        /// KeyNotFoundException. With no columns the map stays empty, so the rebuild check runs on
        /// every call.
        /// </summary>
        public LogBlockDefCol GetColumn(string name)
        {
            if (_columnMap.Count == 0)
            {
                foreach (var col in _columns)
                    _columnMap[col.Name] = col;
            }
            return _columnMap[name];
        }

        #region Readers
        /// <summary>
        /// Mirrors Init byte for byte without building objects. It skips 2 bytes for the discarded
        /// Int16, reads the column count, then for each column reads the type code and calls that
        /// type's own skip routine. Unknown type codes throw, as in Init, because their length
        /// cannot be known.
        /// </summary>
        internal static void Skip(Stream stream)
        {
            stream.Seek(2, SeekOrigin.Current);
            var numCols = stream.ExtractInt16();
            for (int i = 0; i < numCols; i++)
            {
                var val = stream.ExtractInt16();
                var type = (LogBlockColType)val;
                switch (type)
                {
                    case LogBlockColType.Choice:
                        LogBlockChoiceDefCol.Skip(stream);
                        break;
                    case LogBlockColType.Delta8:
                    case LogBlockColType.Delta16:
                    case LogBlockColType.Delta32:
                    case LogBlockColType.Double:
                        LogBlockDeltaDefCol.Skip(stream);
                        break;
                    default:
                        throw new NotSupportedException(string.Format("Undefined column type: {0}", val));
                }
            }
        }
        #endregion

        /// <summary>
        /// Bits are numbered least significant first within each byte. For example, index 10 reads
        /// byte 10 &gt;&gt; 3 = 1 and tests bit 10 % 8 = 2, which is mask value 4.
        /// </summary>
        internal static bool IsBitSet(byte[] mask, int index) => (mask[index >> 3] & (1 << (index % 8))) != 0;

        #region Private

        private void Init(LogBlockHeader header, JdBinaryReader reader)
        {
            if (header == null)
                throw new ArgumentNullException("header");
            if (reader == null)
                throw new ArgumentNullException("reader");

            Header = header;

            // Read and discarded; Skip steps over the same 2 bytes.
            reader.ReadInt16();
            var numCols = reader.ReadInt16();
            
            var index = 0;
            // index rises only when a column is added, so each column's index equals its position
            // in _columns and its bit position in a row mask.
            for (int i = 0; i < numCols; i++)
            {
                var val = reader.ReadInt16();
                var type = (LogBlockColType)val;
                switch (type)
                {
                    case LogBlockColType.Choice:
                        _columns.Add(new LogBlockChoiceDefCol(index++, reader, Header.Encoding));
                        break;
                    case LogBlockColType.Delta8:
                        _columns.Add(new LogBlockDeltaDefCol(index++, LogBlockColType.Delta8, reader, Header.Encoding));
                        break;
                    case LogBlockColType.Delta16:
                        _columns.Add(new LogBlockDeltaDefCol(index++, LogBlockColType.Delta16, reader, Header.Encoding));
                        break;
                    case LogBlockColType.Delta32:
                        _columns.Add(new LogBlockDeltaDefCol(index++, LogBlockColType.Delta32, reader, Header.Encoding));
                        break;
                    case LogBlockColType.Double:
                        _columns.Add(new LogBlockDeltaDefCol(index++, LogBlockColType.Double, reader, Header.Encoding));
                        break;
                    default:
                        throw new NotSupportedException(string.Format("Undefined column type: {0}", val));
                }
            }
            // One mask bit per column, rounded up to whole bytes. 8 columns give (7 >> 3) + 1 = 1
            // byte and 9 columns give (8 >> 3) + 1 = 2 bytes. With no columns, -1 >> 3 is -1,
            // giving 0.
            MaskLen = ((_columns.Count - 1) >> 3) + 1;
        }
       
        #endregion

    }
}
