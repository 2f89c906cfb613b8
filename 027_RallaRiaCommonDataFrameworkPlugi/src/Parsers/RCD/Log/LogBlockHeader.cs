using System;
using System.IO;
using System.Text;
using RallaRia.CommonDataFramework.Plugins.RCD.Core.IO;
using RallaRia.CommonDataFramework.Plugins.RCD.Core.Util;

namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Parsers.RCD.Log {
  /// <summary>
  /// Reads the data block header from the log file
  /// </summary>
  public class LogBlockHeader {
    /// <summary>
    /// 157 = 4 GUIDs × 38 + 1 (flag) + 2 (major) + 2 (minor), matching the amounts the
    /// shorter-header path subtracts field by field.
    /// </summary>
    private const int NormalHeaderLen = 157;

    private int _major;

    private int _minor;
    private Guid _signature;

    private Guid _session;
    private Guid _taskID;
    private Guid _fieldID;

    public LogBlockHeader(JdBinaryReader reader) {
      Init(reader);
    }

    public bool InternalLogging { get; private set; }

    public Encoding Encoding { get; private set; }

    /// <summary>
    /// Moves past the header by its stored length, as Init does, so a header shorter or longer than
    /// the normal one is skipped whole too.
    /// </summary>
    internal static void Skip(Stream stream) {
      // Skip encoding type
      stream.Seek(2, SeekOrigin.Current); //sizeof(short)

      // Skip the header length and the header bytes it counts
      Int16 len = StreamUtil.ExtractInt16(stream);
      stream.Seek(len, SeekOrigin.Current);
    }

    /// <summary>
    /// Reads in the log data block header
    /// </summary>
    /// <param name="reader">The reader positioned at the log data block header</param>
    private void Init(JdBinaryReader reader) {
      if (reader == null) {
        throw new ArgumentNullException("reader");
      }

      // The encoding must be read first because every GUID after it is decoded with it; 0 and 1
      // both map to ASCII, and any other value throws.
      Encoding = GetEncoding(reader.ReadInt16());

      int len = reader.ReadInt16();
      if (len == NormalHeaderLen) {
        // header with the normal length, all fields present
        _signature = ReadGuid(reader, Encoding);
        InternalLogging = reader.ReadBoolean();
        _major = reader.ReadInt16();
        _minor = reader.ReadInt16();
        _session = ReadGuid(reader, Encoding);
        _taskID = ReadGuid(reader, Encoding);
        _fieldID = ReadGuid(reader, Encoding);
      }
      else if (!MoveStreamPos(reader, ref len, 38)) {
        // other length, read the fields as long as the header holds them
        _signature = ReadGuid(reader, Encoding);

        if (!MoveStreamPos(reader, ref len, 1)) {
          InternalLogging = reader.ReadBoolean();

          if (!MoveStreamPos(reader, ref len, 2)) {
            _major = reader.ReadInt16();

            if (!MoveStreamPos(reader, ref len, 2)) {
              _minor = reader.ReadInt16();

              if (!MoveStreamPos(reader, ref len, 38)) {
                _session = ReadGuid(reader, Encoding);

                if (!MoveStreamPos(reader, ref len, 38)) {
                  _taskID = ReadGuid(reader, Encoding);

                  if (!MoveStreamPos(reader, ref len, 38)) {
                    _fieldID = ReadGuid(reader, Encoding);
                    // skip any trailing header bytes beyond the known fields
                    reader.ReadBytes(len);
                  }
                }
              }
            }
          }
        }
      }
    }

    private static Encoding GetEncoding(short encoding) {
      switch (encoding) {
        case 0:
        case 1:
          return Encoding.ASCII;
        case 2:
          return Encoding.UTF8;
        case 3:
          return Encoding.Unicode;
      }

      throw new InvalidDataException(string.Format(SpatialTools.InvalidEnumeratedTypeErrorFmt, encoding));
    }

    private static Guid ReadGuid(JdBinaryReader reader, Encoding encoding) {
      // Each GUID is an Int16 byte count followed by text; the Guid constructor throws if the
      // decoded text is not a GUID.
      return new Guid(encoding.GetString(reader.ReadBytes(reader.ReadInt16())));
    }

    /// <summary>
    /// If len is less than expectedLen, reads the remaining len bytes from reader
    /// and returns true; otherwise subtracts expectedLen from len and returns false.
    /// </summary>
    /// <param name="reader">Reads from this reader if (len &lt; expectedLen)</param>
    /// <param name="len">Performs the calculation (len -= expectedLen)</param>
    /// <param name="expectedLen">The minimum length allowed</param>
    /// <returns>true if it's past the end of the data; false if it's not</returns>
    private static bool MoveStreamPos(JdBinaryReader reader, ref int len, int expectedLen) {
      // Consumes exactly the bytes left, so the reader ends at the end of the header even when
      // fields are missing.
      if (len < expectedLen) {
        // We're skipping the remaining bytes
        reader.ReadBytes(len);
        return true;
      }

      len -= expectedLen;
      return false;
    }
  }
}
