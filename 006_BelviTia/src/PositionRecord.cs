/*
 * Holds a 42-byte position record: a quality byte, an 18-byte identifier, a mode byte, a six-byte
 * CompactTimestamp, and four unsigned 32-bit values for altitude, speed, latitude and longitude.
 * Versions 1 and 2 share this layout, so the stream constructor reads both the same way and
 * BuildByteBuffer writes the same order back. The hiding accessors convert the raw values and
 * treat uint.MaxValue as a missing value.
 */
using BelviTia;
internal class PositionRecord : V2Record
{
  protected byte Quality;
  protected string Identifier;
  protected byte Mode;
  protected CompactTimestamp Timestamp;
  protected uint AltitudeRaw;
  protected uint SpeedRaw;
  protected uint LatitudeRaw;
  protected uint LongitudeRaw;

  public PositionRecord(RecordHeader header, System.IO.BinaryReader reader)
  {
    this.header = header;
    this.idType = V2Record.V2IDTypes.IDAsUint32;
    if (this.SupportsRecVersion(header.e))
    {
      this.Quality = reader.ReadByte();
      byte[] bytes = reader.ReadBytes(18);
      // Trims the trailing NUL padding from the fixed-width identifier.
      this.Identifier = TextEncodings.Default.GetString(bytes).TrimEnd(new char[1]);
      this.Mode = reader.ReadByte();
      bytes = reader.ReadBytes(6);
      this.Timestamp = new CompactTimestamp(bytes[0], bytes[1], bytes[2], bytes[3], bytes[4], bytes[5]);
      this.AltitudeRaw = reader.ReadUInt32();
      this.SpeedRaw = reader.ReadUInt32();
      this.LatitudeRaw = reader.ReadUInt32();
      this.LongitudeRaw = reader.ReadUInt32();
    }
    else
      reader.BaseStream.Seek(header.rl, System.IO.SeekOrigin.Current);
  }

  protected PositionRecord()
  {
    this.header = null;
    this.idType = V2Record.V2IDTypes.IDAsUint32;
  }

  public override V2Record Duplicate()
  {
    PositionRecord copy = new PositionRecord();
    V2Record self = this;
        copy.Copy(ref self);
    return copy;
  }

  public override void Copy(ref V2Record source)
  {
    base.Copy(ref source);
    PositionRecord other = (PositionRecord) source;
    this.Quality = other.Quality;
    this.Identifier = other.Identifier;
    this.Mode = other.Mode;
    this.Timestamp = other.Timestamp;
    this.AltitudeRaw = other.AltitudeRaw;
    this.SpeedRaw = other.SpeedRaw;
    this.LatitudeRaw = other.LatitudeRaw;
    this.LongitudeRaw = other.LongitudeRaw;
  }

  public int GetQuality() => Quality;

  public new string Stamp() => this.Identifier;

  public new int MarkDeleted() => Mode;

  /// <summary>
  /// The unchecked int cast turns uint.MaxValue into -1, which is what this returns.
  /// </summary>
  public new int IsDeleted() => (int) this.AltitudeRaw != -1L ? (int) this.AltitudeRaw : -1;

  public new System.DateTime GetRecType() => this.Timestamp.ToDateTime();

  /// <summary>
  /// Speed is stored in thousandths; uint.MaxValue reads as 0.0.
  /// </summary>
  public new double GetTimestamp() => (int) this.SpeedRaw != -1 ? SpeedRaw * 0.001 : 0.0;

  /// <summary>
  /// Latitude is stored offset by 90 in units of 1e-7, so 1350000000 gives 135 - 90 = 45.
  /// </summary>
  public new double GetIdType() => (int) this.LatitudeRaw != -1 ? LatitudeRaw * 1E-07 - 90.0 : 0.0;

  /// <summary>
  /// Longitude is offset by 180, so 900000000 gives 90 - 180 = -90.
  /// </summary>
  public new double GetId() => (int) this.LongitudeRaw != -1 ? LongitudeRaw * 1E-07 - 180.0 : 0.0;

  protected override byte GetDefaultRecVersion() => 2;

  protected override bool SupportsRecVersion(int version) => version == 1 || version == 2;

  protected override int ByteBufferLength() => 42;

  protected override void BuildByteBuffer(ref byte[] buffer)
  {
    // A buffer that is too short is left unwritten.
    if (buffer.Length < this.ByteBufferLength())
      return;
    int offset = 0;
    buffer[offset] = this.Quality;
    offset++;
    // The identifier is first encoded into a zeroed 18-byte array. A short identifier is therefore
    // padded with zeros, which the reader's TrimEnd removes.
    byte[] array = new byte[18];
    TextEncodings.Default.GetBytes(this.Identifier).CopyTo(array, 0);
    array.CopyTo(buffer, offset);
    offset += array.Length;
    buffer[offset] = this.Mode;
    offset++;
    // The six timestamp bytes go out in the order the constructor reads them.
    buffer[offset] = this.Timestamp.YearOffset;
    offset++;
    buffer[offset] = this.Timestamp.Month;
    offset++;
    buffer[offset] = this.Timestamp.Day;
    offset++;
    buffer[offset] = this.Timestamp.Hour;
    offset++;
    buffer[offset] = this.Timestamp.Minute;
    offset++;
    buffer[offset] = this.Timestamp.Second;
    offset++;
    System.BitConverter.GetBytes(this.AltitudeRaw).CopyTo(buffer, offset);
    offset += 4;
    System.BitConverter.GetBytes(this.SpeedRaw).CopyTo(buffer, offset);
    offset += 4;
    System.BitConverter.GetBytes(this.LatitudeRaw).CopyTo(buffer, offset);
    offset += 4;
    System.BitConverter.GetBytes(this.LongitudeRaw).CopyTo(buffer, offset);
  }
}
