/*
 * Decodes one data row of a log block using the column definitions of its definition row. After
 * the row header, a row holds a flag saying a redefinition follows, then three bit masks (null,
 * duplicate, redefined) of MaskLen bytes each. Then comes one value for each column whose bits are
 * all clear. Delta columns store a scaled change from the previous row's value or from the
 * column's base value, so rows must be decoded in order. Skip computes the same byte layout to
 * step over a row without building values.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using RallaRia.CommonDataFramework.Plugins.RCD.Core.IO;
using RallaRia.CommonDataFramework.Plugins.RCD.Core.Util;

namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Parsers.RCD.Log
{
    public class LogBlockDataRow : LogBlockRow
    {
        private LogBlockDefRow _definitionRow;

        // holds data values in the order specified by the col definitions
        private object[] _dataArray;

        // maps contain actual mask bits, in bit-index order for accessing in col def order
        private Dictionary<int, bool> _nullMaskMap;
        private Dictionary<int, bool> _duplicateMaskMap;
        private Dictionary<int, bool> _redefinitionMaskMap;

        // masks are read off the disk in this order
        private byte[] _nullMask;
        /// <summary>
        /// Kept after decoding so the next row can compare its raw masks with these and reuse the
        /// maps when they match.
        /// </summary>
        private byte[] _duplicateMask;
        private byte[] _redefinitionMask;


        public LogBlockDataRow(LogBlockDefRow defRow, JdBinaryReader reader, Encoding encoding)
            : base(LogBlockRowType.Data, reader, encoding)
        {
            Init(defRow, reader);
        }

        public IList<LogBlockDefCol> Columns
        {
            get { return _definitionRow.Columns; }
        }

        /// <summary>
        /// Read from the single byte that follows the row header.
        /// </summary>
        public bool RedefinitionIsNext { get; private set; }

        /// <summary>
        /// Get a double value for a specific column name.
        /// Returns the value if it is not null or redefined.
        /// </summary>
        public double GetDouble(string colName)
        {
            // Null and redefined values read as 0, so a 0 result does not show whether the column
            // held data. A Choice column holds a string, which makes the cast throw
            // InvalidCastException.
            return GetValidDouble(this[_definitionRow.GetColumn(colName).Index]);
        }

        public double GetDouble(int colIndex)
        {
            return GetValidDouble(this[colIndex]);
        }

        public string GetString(string colName)
        {
            // Null and redefined values give null. A delta or Double column holds a boxed double,
            // which makes the cast throw InvalidCastException.
            return GetValidString(this[_definitionRow.GetColumn(colName).Index]);
        }

        public string GetString(int colIndex)
        {
            return GetValidString(this[colIndex]);
        }

        internal object this[int colIndex]
        {
            get { return _dataArray[colIndex]; }
            set { _dataArray[colIndex] = value; }
        }

        /// <summary>
        /// Moves the stream past one data row using only the definition row. The mask maps are
        /// rebuilt here with no reuse from an earlier row, and only columns with no bit set take
        /// space. Example: unmasked Delta8, Double and Choice columns with internal logging on take
        /// 1 + 8 + 2 + 8 = 19 bytes. The extra 8 is the internal double that follows the Delta8.
        /// </summary>
        internal static void Skip(LogBlockDefRow defRow, Stream stream)
        {
            LogBlockRow.Skip(stream);
            // Steps over the redefinition-follows flag.
            stream.Seek(1, SeekOrigin.Current);
            byte[] nullMask = StreamUtil.ExtractBytes(stream, 0, defRow.MaskLen);
            byte[] dupMask = StreamUtil.ExtractBytes(stream, 0, defRow.MaskLen);
            byte[] redefinitionMask = StreamUtil.ExtractBytes(stream, 0, defRow.MaskLen);

            // add up number of bytes and if any mask bit is set we know that the data
            // was duplicate, redefined or null for a value, so there was no true
            // data brought in (deltas must have known sign encoded), and no internal 
            // data found if internal logging is on
            Dictionary<int, bool> nullMap = GetMaskMap(nullMask, null, null);
            Dictionary<int, bool> duplicateMap = GetMaskMap(dupMask, null, null);
            Dictionary<int, bool> redefinitionMap = GetMaskMap(redefinitionMask, null, null);

            int numBytes = 0;

            for (int columnIndex = 0; columnIndex < defRow.Columns.Count; columnIndex++)
            {
                LogBlockDefCol column = defRow.Columns[columnIndex];
                // This overwrites the maps held by the shared column objects, so after a skip
                // their bit flags describe the skipped row.
                column.SetMaskMaps(nullMap, duplicateMap, redefinitionMap);
                if (column.IsNullBitSet 
                    || column.IsDuplicateBitSet 
                    || column.IsRedefinedBitSet)
                {
                    continue;
                }
                LogBlockColType type = column.ColumnType;

                switch (type)
                {
                    case LogBlockColType.Delta8:
                        numBytes += 1;
                        break;
                    case LogBlockColType.Delta16:
                    case LogBlockColType.Choice:
                        numBytes += 2;
                        break;
                    case LogBlockColType.Delta32:
                        numBytes += 4;
                        break;
                    case LogBlockColType.Double:
                        numBytes += 8;
                        break;
                    default:
                        throw new NotSupportedException(column.ColumnType.ToString());
                }
                if (defRow.Header.InternalLogging && ColHasInternalData(column.ColumnType))
                {
                    numBytes += 8;
                }
            }
            stream.Seek(numBytes, SeekOrigin.Current);
        }

        /// <summary>
        /// The read order must match Skip: flag, three masks, then values in column order. Column
        /// flags are checked only after SetMaskMaps installs this row's maps. A null bit takes
        /// precedence over a redefined bit, which takes precedence over a duplicate bit.
        /// </summary>
        private void Init(LogBlockDefRow defRow, JdBinaryReader reader)
        {
            
            // The row that the definition row reports as previous supplies duplicates, delta bases
            // and reusable masks. With none, a duplicate bit is an error and deltas start from
            // BaseValue.
            LogBlockDataRow previousRow = defRow.PreviousRow;
            IList<LogBlockDefCol> columns = defRow.Columns;
            _dataArray = new object[columns.Count];

            _definitionRow = defRow;

            RedefinitionIsNext = reader.ReadBoolean();
            _nullMask = reader.ReadBytes(defRow.MaskLen);
            _duplicateMask = reader.ReadBytes(defRow.MaskLen);
            _redefinitionMask = reader.ReadBytes(defRow.MaskLen);

            InitializeMaskMaps(previousRow);

            // account for delta base values and deltas
            for (int columnIndex = 0; columnIndex < columns.Count; columnIndex++)
            {
                LogBlockDefCol column = columns[columnIndex];
                column.SetMaskMaps(_nullMaskMap, _duplicateMaskMap, _redefinitionMaskMap);

                if (column.IsNullBitSet)
                {
                    _dataArray[columnIndex] = null;
                    continue;
                }
                else if (column.IsRedefinedBitSet)
                {
                    // The ones provided in the redef rows need to
                    // override these when the def rows are parsed
                    _dataArray[columnIndex] = null;
                    continue;
                }
                else if (column.IsDuplicateBitSet)
                {
                    // A duplicate copies the previous row's stored object as it is, null included.
                    if (previousRow != null)
                    {
                        _dataArray[columnIndex] = previousRow[columnIndex];
                        continue;
                    }
                    else
                    {
                        throw new InvalidDataException(SpatialTools.RcdLogPrevRowNotDefinedError);
                    }
                }

                double previousDouble = 0;
                double precision = 0;
                LogBlockDeltaDefCol deltaColumn = column as LogBlockDeltaDefCol;
                if (deltaColumn != null)
                {
                    precision = deltaColumn.Precision;
                    // If the previous row's value was null or redefined, GetDouble yields 0, and
                    // the delta is added to 0 rather than to the base value.
                    previousDouble = previousRow != null ? previousRow.GetDouble(columnIndex) : deltaColumn.BaseValue;
                }
                switch (column.ColumnType)
                {
                    // The value is the raw delta times the precision plus the previous value. With
                    // precision 0.01 and base 100, a raw Int16 of 250 gives 102.5, and a raw -50
                    // in the next row gives 102.0. Delta8 reads a signed byte, so each step is
                    // limited to -128..127 units of precision.
                    case LogBlockColType.Delta8:
                        previousDouble = (reader.ReadSByte() * precision) + previousDouble;
                        _dataArray[columnIndex] = previousDouble;
                        break;
                    case LogBlockColType.Delta16:
                        previousDouble = (reader.ReadInt16() * precision) + previousDouble;
                        _dataArray[columnIndex] = previousDouble;
                        break;
                    case LogBlockColType.Delta32:
                        previousDouble = (reader.ReadInt32() * precision) + previousDouble;
                        _dataArray[columnIndex] = previousDouble;
                        break;
                    case LogBlockColType.Double:
                        _dataArray[columnIndex] = reader.ReadDouble();
                        break;
                    case LogBlockColType.Choice:
                        // The stored Int16 indexes the definition's Choices. Any index outside the
                        // list, negative or too large, yields an empty string.
                        int choiceIndex = reader.ReadInt16();
                        if (choiceIndex >= 0 && choiceIndex < ((LogBlockChoiceDefCol)column).Choices.Count)
                        {
                            _dataArray[columnIndex] = ((LogBlockChoiceDefCol)column).Choices[choiceIndex];
                        }
                        else
                        {
                            // MachineSync is  writing out -1 instead of empty strings from Operatorname 
                            _dataArray[columnIndex] = "";
                        }
                        break;
                    default:
                        throw new InvalidDataException(column.ColumnType.ToString());
                }
                // When the header enables internal logging, an extra 8-byte double follows each
                // delta value. It must be read to keep the reader aligned with the next column.
                if (defRow.Header.InternalLogging && ColHasInternalData(column.ColumnType))
                {
                    reader.ReadDouble(); // no reason to really store the value that is unused
                }
            }
        }

        /// <summary>
        /// With no previous row, every map is built from its mask; otherwise each map may be shared
        /// with the previous row's.
        /// </summary>
        private void InitializeMaskMaps(LogBlockDataRow previousRow)
        {
            if (previousRow == null)
            {
                _nullMaskMap = GetMaskMap(_nullMask, null, null);
                _duplicateMaskMap = GetMaskMap(_duplicateMask, null, null);
                _redefinitionMaskMap = GetMaskMap(_redefinitionMask, null, null);
                return;
            }
            _nullMaskMap = GetMaskMap(_nullMask, previousRow._nullMask, previousRow._nullMaskMap);
            _duplicateMaskMap = GetMaskMap(_duplicateMask, previousRow._duplicateMask, previousRow._duplicateMaskMap);
            _redefinitionMaskMap = GetMaskMap(_redefinitionMask, previousRow._redefinitionMask, previousRow._redefinitionMaskMap);
        }

        /// <summary>
        /// Bits map to keys least-significant first, with key = 8 * byteIndex + bitIndex. A first
        /// byte of 0x05 sets keys 0 and 2 true and 1 and 3 to 7 false, and a column with Index k
        /// reads key k. When the mask bytes equal previousMask, previousMaskMap is returned as it
        /// is. A null previousMask never matches a non-null mask, so Skip and first rows always get
        /// a new map.
        /// </summary>
        private static Dictionary<int, bool> GetMaskMap(byte[] mask, byte[] previousMask, Dictionary<int, bool> previousMaskMap)
        {
            Dictionary<int, bool> maskMap;
            if (AreEqual(mask, previousMask))
            {
                // It is worth the alias in memory to save on computation time
                maskMap = previousMaskMap;
            }
            else
            {
                maskMap = new Dictionary<int, bool>();
                for (int byteIndex = 0; byteIndex < mask.Length; byteIndex++)
                {
                    for (int bitIndex = 0; bitIndex < 8; bitIndex++)
                    {
                        maskMap[(8 * byteIndex) + bitIndex] = ((mask[byteIndex] >> bitIndex) & 0x1) != 0;
                    }
                }
            }
            return maskMap;
        }

        private static bool AreEqual(byte[] lhs, byte[] rhs)
        {
            bool equal;
            if (lhs == null && rhs == null)
            {
                equal = true;
            }
            else if (lhs == null || rhs == null)
            {
                equal = false;
            }
            else if (lhs.Length != rhs.Length)
            {
                equal = false;
            }
            else
            {
                equal = AreEqual(lhs, 0, rhs, 0, lhs.Length);
            }
            return equal;
        }

        /// <summary>
        /// Compares length bytes from each start index. A range that runs past either array returns
        /// false through the caught IndexOutOfRangeException.
        /// </summary>
        private static bool AreEqual(byte[] lhs, int indexLhs, byte[] rhs, int indexRhs, int length)
        {
            if (lhs == null && rhs == null)
            {
                return true;
            }
            if (lhs == null || rhs == null)
            {
                return false;
            }
            try
            {
                for (int ai = 0; ai < length; ai++)
                {
                    if (lhs[indexLhs + ai] != rhs[indexRhs + ai])
                    {
                        return false;
                    }
                }
            }
            catch (IndexOutOfRangeException)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Only the three delta types carry the extra internal-logging double; Double and Choice
        /// columns do not.
        /// </summary>
        private static bool ColHasInternalData(LogBlockColType type)
        {
            return type == LogBlockColType.Delta16 || type == LogBlockColType.Delta32 || type == LogBlockColType.Delta8;
        }

        private static double GetValidDouble(object obj)
        {
            if (obj == null)
            {
                return 0;
            }

            return (Double)obj;
        }

        private static string GetValidString(object obj)
        {
            if (obj == null)
            {
                return null;
            }

            return (string)obj;
        }
    }
}
