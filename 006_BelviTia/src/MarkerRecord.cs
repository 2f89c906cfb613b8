/*
 * Holds a marker setup record: an 18-byte name, a kind byte, an index byte and a flag byte whose
 * bit 0 is the latched state. It is read from a version-1 payload or built from an id and a name.
 * BuildByteBuffer writes it back in the same 21-byte layout. Duplicate fills a blank instance
 * through Copy.
 */
using BelviTia;
internal class MarkerRecord : V2Record
{
  protected string Name;
  protected byte Kind;
  protected byte Index;
  protected byte Flags;
  private static readonly byte LATCHED_FLAG = 1;

  public MarkerRecord(RecordHeader header, System.IO.BinaryReader reader)
  {
    this.header = header;
    this.idType = V2Record.V2IDTypes.IDAsstring;
    if (this.SupportsRecVersion(header.e))
    {
      byte[] bytes = reader.ReadBytes(18);
      this.Name = TextEncodings.Default.GetString(bytes).TrimEnd(new char[1]);
      this.Kind = reader.ReadByte();
      this.Index = reader.ReadByte();
      this.Flags = reader.ReadByte();
    }
    else
      reader.BaseStream.Seek(header.rl, System.IO.SeekOrigin.Current);
  }

  public MarkerRecord(string id, string name)
  {
    this.InitFromString(id, name, V2Record.V2RecTypes.MarkerSetup);
    this.idType = V2Record.V2IDTypes.IDAsstring;
    // A new marker starts with Kind 255, no flags set and index 0.
    this.Kind = byte.MaxValue;
    this.Flags = 0;
    this.Index = 0;
  }

  protected MarkerRecord()
  {
  }

  public override V2Record Duplicate()
  {
    MarkerRecord copy = new MarkerRecord();
    V2Record self = this;
        copy.Copy(ref self);
    return copy;
  }

  public override void Copy(ref V2Record source)
  {
    base.Copy(ref source);
    MarkerRecord other = (MarkerRecord) source;
    this.Name = other.Name;
    this.Kind = other.Kind;
    this.Flags = other.Flags;
    this.Index = other.Index;
  }

  public string GetName2() => this.Name;

  /// <summary>
  /// Names of 18 characters or more are cut to the first 18 so they fit the name slot.
  /// </summary>
  public void SetName2(string name) => this.Name = name.Length < 18 ? name : name.Substring(0, 18);

  /// <summary>
  /// True when the latched bit is set. SetLatched sets or clears only that bit and leaves the
  /// others as they are.
  /// </summary>
  public new bool MarkDeleted() => (Flags & LATCHED_FLAG) > 0;

  public void SetLatched(bool latched)
  {
    if (latched)
      this.Flags |= LATCHED_FLAG;
    else
      this.Flags &= (byte) ~LATCHED_FLAG;
  }

  public new byte GetRecType() => this.Index;

  public void SetIndex(byte index)
  {
    // Indexes above 12 are ignored, so a value set here always stays in 0 to 12.
    if (index > 12)
      return;
    this.Index = index;
  }

  protected override byte GetDefaultRecVersion() => 1;

  protected override bool SupportsRecVersion(int version) => version == 1;

  protected override int ByteBufferLength() => 21;

  protected override void BuildByteBuffer(ref byte[] buffer)
  {
    if (buffer.Length < this.ByteBufferLength())
      return;
    int offset = 0;
    // Replaces a null name with an empty string before encoding. The field itself is changed, not
    // just the bytes written.
    if (this.Name == null)
      this.Name = string.Empty;
    TextEncodings.Default.GetBytes(this.Name).CopyTo(buffer, offset);
    offset += 18;
    buffer[offset] = this.Kind;
    offset++;
    buffer[offset] = this.Index;
    offset++;
    buffer[offset] = this.Flags;
  }
}
