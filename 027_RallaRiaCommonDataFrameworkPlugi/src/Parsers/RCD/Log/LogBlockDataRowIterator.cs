/*
 * Reads the rows of one log block from a stream, from the position the stream is at when the
 * iterator is created up to a given end position, and yields the decoded data rows. MoveNext reads
 * a row-type tag and dispatches on it. A definition row sets the column layout that later data
 * rows decode against. Data rows are chained as previous and current on that definition row. A
 * redefinition row writes base values into the previous row, and a final row ends iteration. The
 * iterator is its own enumerable, and disposal closes the stream only when ownsStream is true.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using RallaRia.CommonDataFramework.Plugins.RCD.Core.IO;

namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Parsers.RCD.Log
{
    using SpatialTools = global::RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.SpatialTools;

    public sealed class LogBlockDataRowIterator :
        IEnumerator<LogBlockDataRow>, IEnumerable<LogBlockDataRow>, ICloneable
    {
        #region Fields

        private bool _disposed;
        private bool _isFinal;
        private readonly bool _ownsStream;
        /// <summary>
        /// Taken from stream.Position at construction; Reset seeks back here, so Reset needs a
        /// seekable stream.
        /// </summary>
        private readonly long _startPos;
        private readonly long _endPos;
        private readonly Stream _stream;
        private readonly LogBlockHeader _header;
        private LogBlockDefRow _defRow;
        private LogBlockDataRow _current;

        #endregion

        #region Constructor

        public LogBlockDataRowIterator(Stream stream, LogBlockHeader header,
            long endPos, bool ownsStream)
        {
            _stream = stream;
            _ownsStream = ownsStream;
            _header = header;
            _startPos = stream.Position;
            _endPos = endPos;
        }

        /// <summary>
        /// Defaults ownsStream to false, so Dispose leaves the stream open and the caller must
        /// close it.
        /// </summary>
        public LogBlockDataRowIterator(Stream stream, LogBlockHeader header,
            long endPos) : this(stream, header, endPos, false)
        {
        }

        #endregion

        #region Destructor

        ~LogBlockDataRowIterator()
        {
            Dispose(false);
        }

        #endregion

        #region Properties

        public LogBlockDefRow DefinitionRow
        {
            get { return _defRow; }
        }

        #endregion

        #region IEnumerator<...> implementation

        public LogBlockDataRow Current
        {
            get { return _current; }
        }

        #endregion

        #region IEnumerator implementation

        object IEnumerator.Current
        {
            get { return Current; }
        }

        #endregion

        #region IEnumerable<...> implementation

        /// <summary>
        /// Returns this same instance, so every enumeration of it shares one cursor and one stream
        /// position rather than starting fresh.
        /// </summary>
        public IEnumerator<LogBlockDataRow> GetEnumerator()
        {
            return this;
        }

        #endregion

        #region IEnumerable implementation

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Loops until a row is ready to hand out. A definition row does not stop the loop, so the
        /// first call reads the definition and then the first data row. Errors of the
        /// EndOfStreamException type make it return false instead of propagating.
        /// </summary>
        public bool MoveNext()
        {
            if (!_isFinal)
            {
                try
                {
                    var br = LogFileParser.CreateReader(_stream);
                    var done = false;
                    while (!done && _stream.Position < _endPos)
                    {
                        var rowType = (LogBlockRowType) br.ReadInt16();
                        switch (rowType)
                        {
                            case LogBlockRowType.Definition:
                                // A block may hold only one definition row; a second one is
                                // rejected as invalid data.
                                if (!ReferenceEquals(_defRow, null))
                                {
                                    throw new InvalidDataException(
                                        SpatialTools.RcdLogDefRowAlreadyDefinedError);
                                }
                                _defRow = new LogBlockDefRow(_header, br);
                                _current = null;
                                break;

                            case LogBlockRowType.Redefinition:
                                ProcessInfrequentlyChangingColumns(
                                    _defRow, new LogBlockRedefRow(_defRow, br));
                                done = true;
                                break;

                            case LogBlockRowType.Data:
                                // The row read last becomes PreviousRow before the new one is
                                // decoded, so a following redefinition patches the row before
                                // Current, not Current itself.
                                _defRow.PreviousRow = _current;
                                _current = new LogBlockDataRow(_defRow, br, _defRow.Header.Encoding);
                                _defRow.CurrentRow = _current;
                                // When the data row reports that a redefinition follows, the loop
                                // goes on to read it, and that redefinition row then ends the
                                // call.
                                done = !_current.RedefinitionIsNext;
                                break;

                            case LogBlockRowType.Final:
                                _current = null;
                                _isFinal = true;
                                done = true;
                                break;

                            default:
                                // An unknown row type is raised as EndOfStreamException, so the
                                // catch below turns it into a plain false from MoveNext.
                                throw new EndOfStreamException(
                                    string.Format(SpatialTools.InvalidEnumeratedTypeErrorFmt, rowType));
                        }
                    }
                }
                catch (EndOfStreamException)
                {
                    return false;
                }
            }
            // Reports false once a final row was seen or the stream has reached _endPos.
            return (_stream.Position < _endPos) && (!_isFinal);
        }

        public void Reset()
        {
            // Clears the definition row as well, because a second definition row would otherwise
            // throw when the block is read again.
            _stream.Seek(_startPos, SeekOrigin.Begin);
            _isFinal = false;
            _defRow = null;
            _current = null;
        }

        #endregion

        #region ICloneable implementation

        public object Clone()
        {
            // Shallow copy: the clone shares the stream, header and definition row, so advancing
            // either one moves both.
            return MemberwiseClone();
        }

        #endregion

        #region IDisposable implementation

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// The _disposed flag keeps a later finalizer run or repeated Dispose call from closing an
        /// owned stream twice.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (_ownsStream && !ReferenceEquals(_stream, null))
                {
                    _stream.Close();
                }
            }
            _disposed = true;
        }

        private static void ProcessInfrequentlyChangingColumns(
            LogBlockDefRow defRow, LogBlockRedefRow reDefRow)
        {
            // With no earlier data row there is nothing to patch, as happens right after the first
            // data row of a block.
            if (defRow.PreviousRow == null)
            {
                return;
            }

            for (var i = 0; i < defRow.Columns.Count; i++)
            {
                var col = defRow.Columns[i];
                // Only columns that are null-bit flagged, marked infrequently changing and given a
                // non-null redefinition value are patched. Redefinition columns are matched to
                // definition columns by index.
                if (!col.IsNullBitSet || !col.InfrequentlyChanging || reDefRow.Columns[i].IsNull)
                {
                    continue;
                }

                object baseValue;
                switch (reDefRow.Columns[i].RedefinitionType)
                {
                    case LogBlockRedefType.Delta:
                    case LogBlockRedefType.DeltaAndChoice:
                        baseValue = (reDefRow.Columns[i] as LogBlockDeltaRedefCol).BaseChoice;
                        break;

                    case LogBlockRedefType.Choice:
                        baseValue = (reDefRow.Columns[i] as LogBlockChoiceRedefCol).BaseChoice;
                        break;

                    default:
                        throw new InvalidDataException(string.Format(
                            SpatialTools.InvalidEnumeratedTypeErrorFmt,
                            reDefRow.Columns[i].RedefinitionType));
                }
                // Writes the redefinition's base choice into the same column index of the previous
                // row, replacing its value there.
                defRow.PreviousRow[i] = baseValue;
            }
        }

        #endregion
    }
}
