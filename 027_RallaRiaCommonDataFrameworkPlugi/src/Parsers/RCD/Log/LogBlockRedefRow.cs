/*
 * Parses a redefinition row, which overrides selected columns of the definition row's current data
 * row. After a discarded Int16 it reads a bit mask whose size comes from the definition row. A
 * column has an entry in the stream only when its definition sets IsRedefinedBitSet and its mask
 * bit is clear. Each entry either picks a choice by index, sets a numeric value, or sets a numeric
 * value and also resets the delta column's base. Columns without an entry get placeholders, so
 * this row's column list stays aligned by index with the definition's columns.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using RallaRia.CommonDataFramework.Plugins.RCD.Core.IO;
using RallaRia.CommonDataFramework.Plugins.RCD.Core.Util;

namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Parsers.RCD.Log
{
    public class LogBlockRedefRow : LogBlockRow
    {
        private List<LogBlockRedefCol> _columns = new List<LogBlockRedefCol>();

        /// <summary>
        /// defRow.CurrentRow must be set before construction, because Init writes redefined values
        /// into it.
        /// </summary>
        public LogBlockRedefRow(LogBlockDefRow defRow, JdBinaryReader reader)
            : base(LogBlockRowType.Redefinition, reader, defRow.Header.Encoding)
        {
            Init(defRow, reader, defRow.Header.Encoding);
        }

        /// <summary>
        /// Returned as a read-only wrapper, so callers cannot add or remove entries.
        /// </summary>
        public IList<LogBlockRedefCol> Columns
        {
            get
            {
                return _columns.AsReadOnly();
            }
        }

        /// <summary>
        /// Walks the same layout as Init without building objects. It reads the column count and
        /// the mask, then, for every column Init would parse, reads the redefinition type and calls
        /// the matching skip routine to pass its bytes. Unsupported types throw, since their length
        /// is unknown.
        /// </summary>
        internal static void Skip(LogBlockDefRow defRow, Stream stream)
        {
            LogBlockRow.Skip(stream);
            var nColumns = stream.ExtractInt16();
            var mask = stream.ExtractBytes(0, defRow.MaskLen);
            for (var i = 0; i < defRow.Columns.Count; i++)
            {
                var defCol = defRow.Columns[i];
                if (defCol.IsRedefinedBitSet && !LogBlockDefRow.IsBitSet(mask, i))
                {
                    var redefType = (LogBlockRedefType)stream.ExtractInt16();
                    switch (redefType)
                    {
                        case LogBlockRedefType.Choice:
                            LogBlockChoiceRedefCol.Skip(stream);
                            break;
                        case LogBlockRedefType.Base:
                        case LogBlockRedefType.Double:
                            LogBlockDeltaRedefCol.Skip(stream);
                            break;
                        case LogBlockRedefType.Undefined:
                        default:
                            throw new NotSupportedException(defCol.ColumnType.ToString());
                    }
                }
            }
        }

        #region Private

        private void Init(LogBlockDefRow defRow, JdBinaryReader reader, Encoding encoding)
        {
            reader.ReadInt16();
            var mask = reader.ReadBytes(defRow.MaskLen);

            var cols = defRow.Columns;
            var row = defRow.CurrentRow;
            for (var i = 0; i < cols.Count; i++)
            {
                var col = cols[i];
                // For example, a column whose definition sets IsRedefinedBitSet and whose mask bit
                // is 0 reads an entry here. With a mask bit of 1 the column's value in the row is
                // left untouched and it gets a placeholder.
                if (col.IsRedefinedBitSet && !LogBlockDefRow.IsBitSet(mask, i))
                {
                    var redefType = (LogBlockRedefType)reader.ReadInt16();
                    switch (redefType)
                    {
                        case LogBlockRedefType.Choice:
                            {
                                var col2 = new LogBlockChoiceRedefCol(redefType, reader, encoding);
                                _columns.Add(col2);
                                // BaseChoice is an Int16 index into the definition's choices,
                                // so it must fall in range.
                                row[i] = ((LogBlockChoiceDefCol)col).Choices[(int)col2.BaseChoice];
                                break;
                            }
                        case LogBlockRedefType.Double:
                            {
                                // A Double redefinition replaces only this row's value; the
                                // column's stored base is not changed.
                                var col2 = new LogBlockDeltaRedefCol(redefType, col.ColumnType, reader, encoding);
                                _columns.Add(col2);
                                row[i] = col2.BaseChoice;
                                break;
                            }
                        case LogBlockRedefType.Base:
                            {
                                // A Base redefinition also writes the value into the definition
                                // column's BaseValue, so the new base outlives this row.
                                var col2 = new LogBlockDeltaRedefCol(redefType, col.ColumnType, reader, encoding);
                                _columns.Add(col2);
                                ((LogBlockDeltaDefCol)col).BaseValue = col2.BaseChoice;
                                row[i] = col2.BaseChoice;
                                break;
                            }
                        case LogBlockRedefType.Undefined:
                        default:
                            throw new InvalidDataException(string.Format("The type of ({0}) does not equate to the expected ({1}) Column type.", redefType, col.ColumnType));
                    }
                }
                else if (col.ColumnType == LogBlockColType.Choice)
                    _columns.Add(new LogBlockChoiceRedefCol());
                else
                {
                    // Placeholder entry with no stream data, keeping _columns[i] matched to
                    // cols[i].
                    _columns.Add(new LogBlockDeltaRedefCol(col.ColumnType));
                }
            }
        }
        
        #endregion
    }
}
