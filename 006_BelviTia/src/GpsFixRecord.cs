/*
 * Holds one GPS fix decoded from a version-2 binary payload: three scaled position integers, a
 * packed status byte, an age, a dilution value, an 8-byte ASCII code, an 18-byte station text and
 * a marker char. The stream constructor reads the fields in a fixed order, and BuildByteBuffer
 * writes them back in that same order, so the two must change together. Duplicate builds an empty
 * instance through the protected constructor and fills it through Copy. The hiding accessors turn
 * the raw integers into rounded doubles or split the status byte into two nibbles.
 */
using BelviTia;
internal class GpsFixRecord : V2Record
{
  protected string Station;
  protected string Code;
  protected int Age;
  protected short Dilution;
  protected char Marker;
  protected int LatitudeRaw;
  protected int LongitudeRaw;
  protected int AltitudeRaw;
  protected byte StatusByte;

  public GpsFixRecord(RecordHeader header, System.IO.BinaryReader reader)
  {
    this.header = header;
    this.idType = V2Record.V2IDTypes.IDAsUint32;
    // Any other version skips the rl bytes of the payload and leaves every field at its default.
    if (this.SupportsRecVersion(header.e))
    {
      this.LatitudeRaw = reader.ReadInt32();
      this.LongitudeRaw = reader.ReadInt32();
      this.AltitudeRaw = reader.ReadInt32();
      this.StatusByte = reader.ReadByte();
      this.Age = reader.ReadInt32();
      this.Dilution = reader.ReadInt16();
      byte[] codeBytes = reader.ReadBytes(8);
      // TrimEnd with a one-element char array strips the trailing NUL padding from the fixed
      // 8-byte slot.
      this.Code = System.Text.Encoding.ASCII.GetString(codeBytes, 0, 8).TrimEnd(new char[1]);
      byte[] stationBytes = reader.ReadBytes(18);
      this.Station = TextEncodings.Default.GetString(stationBytes, 0, 18).TrimEnd(new char[1]);
      this.Marker = reader.ReadChar();
    }
    else
      reader.BaseStream.Seek(header.rl, System.IO.SeekOrigin.Current);
  }

  protected GpsFixRecord()
  {
    this.header = null;
    this.idType = V2Record.V2IDTypes.IDAsUint32;
  }

  public override V2Record Duplicate()
  {
    GpsFixRecord copy = new GpsFixRecord();
    V2Record self = this;
        copy.Copy(ref self);
    return copy;
  }

  public override void Copy(ref V2Record source)
  {
    base.Copy(ref source);
    // base.Copy runs first, so the base fields are already copied when this cast throws
    // InvalidCastException for a source that is not a GpsFixRecord.
    GpsFixRecord other = (GpsFixRecord) source;
    this.LatitudeRaw = other.LatitudeRaw;
    this.LongitudeRaw = other.LongitudeRaw;
    this.AltitudeRaw = other.AltitudeRaw;
    this.StatusByte = other.StatusByte;
    this.Age = other.Age;
    this.Dilution = other.Dilution;
    this.Code = other.Code;
    this.Station = other.Station;
    this.Marker = other.Marker;
  }

  public string GetStation() => this.Station;

  /// <summary>
  /// Latitude is stored in units of 1e-8, so 1234567890 reads back as 12.3456789.
  /// </summary>
  public new double Stamp() => System.Math.Round(LatitudeRaw * 1E-08, 8);

  public new double MarkDeleted() => System.Math.Round(LongitudeRaw * 1E-08, 8);

  /// <summary>
  /// Altitude is stored in thousandths, so 123456 gives 123.456.
  /// </summary>
  public new double IsDeleted() => System.Math.Round(AltitudeRaw * 0.001, 3);

  /// <summary>
  /// Takes the low nibble of StatusByte. For 0x35 this returns 5, while GetTimestamp below returns
  /// 3 from the high nibble.
  /// </summary>
  public new int GetRecType() => StatusByte & 15;

  public new GpsPositionRecord.GPSFixStatus GetTimestamp() => (GpsPositionRecord.GPSFixStatus) (StatusByte >> 4);

  public new int GetIdType() => this.Age;

  /// <summary>
  /// Dilution is stored in tenths, so 15 yields 1.5.
  /// </summary>
  public new double GetId() => System.Math.Round(Dilution * 0.1, 1);

  public new string GetIdString() => this.Code;

  protected override byte GetDefaultRecVersion() => 2;

  protected override bool SupportsRecVersion(int version) => version == 2;

  /// <summary>
  /// 4+4+4+1+4+2+8+18+1 bytes, which is the sum of the slots the stream constructor reads.
  /// </summary>
  protected override int ByteBufferLength() => 46;

  protected override void BuildByteBuffer(ref byte[] buffer)
  {
    // A buffer that is too short is left untouched rather than partly written.
    if (buffer.Length < this.ByteBufferLength())
      return;
    int offset = 0;
    System.BitConverter.GetBytes(this.LatitudeRaw).CopyTo(buffer, offset);
    offset += 4;
    System.BitConverter.GetBytes(this.LongitudeRaw).CopyTo(buffer, offset);
    offset += 4;
    System.BitConverter.GetBytes(this.AltitudeRaw).CopyTo(buffer, offset);
    offset += 4;
    buffer[offset] = this.StatusByte;
    offset++;
    System.BitConverter.GetBytes(this.Age).CopyTo(buffer, offset);
    offset += 4;
    System.BitConverter.GetBytes(this.Dilution).CopyTo(buffer, offset);
    offset += 2;
    System.Text.Encoding.ASCII.GetBytes(this.Code).CopyTo(buffer, offset);
    offset += 8;
    TextEncodings.Default.GetBytes(this.Station).CopyTo(buffer, offset);
    offset += 18;
    // Convert.ToByte throws OverflowException for a char above 255.
    buffer[offset] = System.Convert.ToByte(this.Marker);
  }
}
