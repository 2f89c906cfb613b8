/*
 * Stores a user handshake record: one flag byte and a label of up to 5 ASCII characters. It is
 * read from a version-1 payload or created from an id, with default text from StringResources. Bit
 * 0 of the flags marks the record as archived. BuildByteBuffer writes the flag byte followed by at
 * most five label bytes, which matches the 6-byte length.
 */
using BelviTia;
internal class HandshakeRecord : V2Record
{
  protected byte Flags;
  protected string Label;
  private const byte IS_ARCHIVED = 1;

  public HandshakeRecord(RecordHeader header, System.IO.BinaryReader reader)
  {
    this.header = header;
    this.idType = V2Record.V2IDTypes.IDAsstring;
    if (this.SupportsRecVersion(header.e))
    {
      this.Flags = reader.ReadByte();
      this.Label = System.Text.Encoding.ASCII.GetString(reader.ReadBytes(5)).TrimEnd(new char[1]);
    }
    else
      reader.BaseStream.Seek(header.rl, System.IO.SeekOrigin.Current);
  }

  public HandshakeRecord(string id)
  {
    this.InitFromString(id, StringResources.LookupString(11603), V2Record.V2RecTypes.UserHandshake);
    this.Flags = 0;
    this.Label = StringResources.LookupString(11626);
  }

  public override V2Record Duplicate()
  {
    // Going through the id constructor gives the copy its defaults before Copy overwrites Flags,
    // Label and the base fields.
    HandshakeRecord copy = new HandshakeRecord(this.GetIdString());
    V2Record self = this;
        copy.Copy(ref self);
    return copy;
  }

  public override void Copy(ref V2Record source)
  {
    base.Copy(ref source);
    HandshakeRecord other = (HandshakeRecord) source;
    this.Flags = other.Flags;
    this.Label = other.Label;
  }

  public bool IsArchived() => System.Convert.ToBoolean(Flags & IS_ARCHIVED);

  public void SetArchived(bool archived)
  {
    if (archived)
    {
      // ORs bit 0 in and keeps the first byte of the resulting int's bytes, so the other bits are
      // preserved.
      this.Flags = System.BitConverter.GetBytes(Flags | IS_ARCHIVED)[0];
    }
    else
    {
      // Clearing resets the whole flag byte, so any other bits are lost as well.
      this.Flags = 0;
    }
  }

  public new void MarkDeleted() => this.Label = StringResources.LookupString(11628);

  /// <summary>
  /// Re-initialises this record under a freshly generated SUID with lookup-string text, and resets
  /// the flags and the label.
  /// </summary>
  public new void IsDeleted()
  {
    this.InitFromString(BelviTia.V2_SUID.GenerateSUID(), StringResources.LookupString(11622), V2Record.V2RecTypes.UserHandshake);
    this.Flags = 0;
    this.Label = StringResources.LookupString(11645);
  }

  protected override byte GetDefaultRecVersion() => 1;

  protected override bool SupportsRecVersion(int version) => version == 1;

  protected override int ByteBufferLength() => 6;

  protected override void BuildByteBuffer(ref byte[] buffer)
  {
    if (buffer.Length < this.ByteBufferLength())
      return;
    int offset = 0;
    buffer[offset] = this.Flags;
    offset++;
    // Labels longer than five characters are cut. Shorter ones leave the rest of the slot as the
    // buffer already held it.
    byte[] bytes = System.Text.Encoding.ASCII.GetBytes(this.Label.Length < 5 ? this.Label : this.Label.Substring(0, 5));
    bytes.CopyTo(buffer, offset);
  }
}
