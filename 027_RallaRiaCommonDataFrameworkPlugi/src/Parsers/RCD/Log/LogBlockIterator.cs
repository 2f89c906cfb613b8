/*
 * Walks a stream of consecutive log blocks from its starting position up to an end position,
 * handing each out as a LogBlock. In cached mode the constructor first skips through every block
 * to record its start offset and row count, then rewinds. After that, MoveNext only seeks to a
 * stored offset, and Current parses the block lazily. Uncached mode parses each block as it goes
 * and stops at the first failure. The iterator is its own enumerator and owns the stream.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Parsers.RCD.Log {
  /// <summary>
  /// Iterates over the log blocks of a log stream. The class is designed
  /// to be used with an enumerator (i.e. foreach (LogBlock block in iterator)).
  /// </summary>
  public sealed class LogBlockIterator : IEnumerator<LogBlock>, IEnumerable<LogBlock>, ICloneable {
    private bool _disposed;
    private bool _isCached;

    private long _startPos;
    private long _endPos;

    private Stream _stream;
    private StreamCreator _creator;

    private LogBlock _current;
    private int _currIndex = -1;
    private List<long> _offsets = new List<long>();
    private Dictionary<long, int> _offsetRowCountMap = new Dictionary<long, int>();

    private LogBlockIterator() { }

    public LogBlockIterator(StreamCreator creator, Stream stream, long endPos, bool cacheLogBlocks) {
      _creator = creator;
      _stream = stream;

      _startPos = stream.Position;
      _endPos = endPos;

      if (cacheLogBlocks) {
        CacheLogBlocks();
        Reset();
      }
    }

    ~LogBlockIterator() {
      Dispose(false);
    }

    #region IEnumerator<LogBlock> implementation

    public LogBlock Current {
      // In cached mode MoveNext only positions the stream, so the block is parsed here on first
      // access from that position.
      get { return _current ?? (_current =  new LogBlock(_stream, _endPos)); } // Lazy creation
    }

    object IEnumerator.Current {
      get { return Current; }
    }

    public long Offset {
      get { return _currIndex >= 0 && _offsets.Count > _currIndex ? _offsets[_currIndex] : 0; }
    }

    public List<long> Offsets { get { return _offsets; } }

    /// <summary>
    /// Sums the row counts that LogBlock.Skip returned while caching, so it is zero when the
    /// iterator was built without caching.
    /// </summary>
    public int DataRowCount {
      get {
        int dataRowCount = 0;
        foreach (int rowCount in _offsetRowCountMap.Values) {
          dataRowCount += rowCount;
        }

        return dataRowCount;
      }
    }

    /// <summary>
    /// Returns itself, so all enumerations share one position, and a foreach that disposes it
    /// closes the stream.
    /// </summary>
    public IEnumerator<LogBlock> GetEnumerator() {
      return this;
    }

    IEnumerator IEnumerable.GetEnumerator() {
      return GetEnumerator();
    }

    public bool MoveNext() {
      bool movedForward = false;

      if (_isCached) {
        if (_currIndex < _offsets.Count) {
          // Seeking by the offset minus the current position, from Current, lands on the absolute
          // offset; the index then moves past the block being entered.
          _stream.Seek(_offsets[_currIndex++] - _stream.Position, SeekOrigin.Current);
          _current = null; // <-- Lazy loading

          movedForward = true;
        }
      }
      else if (_stream.Position < _endPos) {
        // We're going to ignore the exception. This is due to timing issues if the user
        // is running the loader while the data is being created.
        try {
          _current = new LogBlock(_stream, _endPos);
          movedForward = true;
        } catch (Exception) {
          _current = null;
          movedForward = false;
        }
      }

      return movedForward;
    }

    public void Reset() {
      _current = null; // <-- Lazy loading
      _currIndex = 0;

      _stream.Position = _startPos;
    }

    #endregion

    #region ICloneable implementation

    public object Clone() {
      long endPos;
      // The clone gets a fresh stream from the creator but keeps this iterator's end position and
      // shares the same offset list and row-count map.
      Stream stream = _creator(out endPos);

      return new LogBlockIterator {
        _creator = _creator,
        _current = _current,
        _currIndex = _currIndex,
        _disposed = _disposed,
        _isCached = _isCached,
        _endPos = _endPos,
        _offsets = _offsets,
        _offsetRowCountMap = _offsetRowCountMap,
        _startPos = _startPos,
        _stream = stream
      };
    }

    #endregion

    #region IDisposable implementation

    public void Dispose() {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    public void Close() {
      Dispose();
    }

    #endregion

    public bool MoveToOffset(long offset) {
      // Offsets were added in stream order, so the list is ascending as BinarySearch needs; only
      // exact block starts are found.
      int index = _offsets.BinarySearch(offset);

      if (index >= 0) {
        _currIndex = index;
        // Stepping past the found index makes the next MoveNext go to the following block, while
        // Current reads the block at the offset.
        _stream.Seek(_offsets[_currIndex++] - _stream.Position, SeekOrigin.Current);
        _current = null; // <-- Lazy loading

        return true;
      }

      return false;
    }

    private void CacheLogBlocks() {
      _offsets.Clear();
      _offsetRowCountMap.Clear();

      while (_stream.Position < _endPos) {
        _offsets.Add(_stream.Position);
        // LogBlock.Skip moves the stream past one block and yields its row count, so the loop ends
        // once the position reaches the end.
        _offsetRowCountMap.Add(_stream.Position, LogBlock.Skip(_stream, _endPos));
      }

      _isCached = true;
    }

    private void Dispose(bool disposing) {
      // Only an explicit Dispose closes the stream; the finalizer just marks the iterator
      // disposed.
      if (!_disposed && disposing && _stream != null) {
        _stream.Close();
      }

      _disposed = true;
    }
  }
}
