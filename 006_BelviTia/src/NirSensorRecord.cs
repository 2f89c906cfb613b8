/*
 * Holds an NIR sensor record: a format byte, a constituent count and one NirConstituentEntry per
 * constituent, read in stream order. Callers query the entries through the ICNHV2NIRSensor members
 * and the dry and fresh percentage methods. Those methods rescale some values when the record
 * header is version 1. BuildByteBuffer writes the format, the count and each entry back in the
 * same order.
 */
using BelviTia;
internal class NirSensorRecord : V2Record, BelviTia.ICNHV2NIRSensor
{
  protected byte Format;
  protected byte ConstituentCount;
  protected System.Collections.Generic.List<NirConstituentEntry> ConstituentRecords = new System.Collections.Generic.List<NirConstituentEntry>();

  public NirSensorRecord(RecordHeader header, System.IO.BinaryReader reader)
  {
    this.header = header;
    this.idType = V2Record.V2IDTypes.IDAsUint32;
    if (this.SupportsRecVersion(header.e))
    {
      this.Format = reader.ReadByte();
      this.ConstituentCount = reader.ReadByte();
      // A count of 255 stops reading with an empty entry list, and the 255 is kept in
      // ConstituentCount.
      if (ConstituentCount == byte.MaxValue)
        return;
      for (int index = 0; index < ConstituentCount; ++index)
      {
        NirConstituentEntry entry = new NirConstituentEntry();
        entry.a(reader);
        this.ConstituentRecords.Add(entry);
      }
    }
    else
      reader.BaseStream.Seek(header.rl, System.IO.SeekOrigin.Current);
  }

  protected NirSensorRecord()
  {
    this.header = null;
    this.idType = V2Record.V2IDTypes.IDAsUint32;
  }

  int BelviTia.ICNHV2NIRSensor.NumConstituents => this.GetConstituentCount();

  /// <summary>
  /// Builds a new read-only list on every call and leaves out entries whose e() is 0.
  /// </summary>
  public System.Collections.Generic.IReadOnlyList<BelviTia.CNHV2NIRConstituentType> Constituents
  {
    get
    {
      System.Collections.Generic.List<BelviTia.CNHV2NIRConstituentType> constituentTypeList = new System.Collections.Generic.List<BelviTia.CNHV2NIRConstituentType>();
      foreach (NirConstituentEntry entry in this.ConstituentRecords)
      {
        if (entry.e() != 0)
          constituentTypeList.Add(entry.e());
      }
      return constituentTypeList.AsReadOnly();
    }
  }

  public override V2Record Duplicate()
  {
    NirSensorRecord copy = new NirSensorRecord();
    V2Record self = this;
        copy.Copy(ref self);
    return copy;
  }

  public override void Copy(ref V2Record source)
  {
    base.Copy(ref source);
    NirSensorRecord other = (NirSensorRecord) source;
    this.Format = other.Format;
    this.ConstituentCount = other.ConstituentCount;
    // The copy gets its own list, so adding or removing entries does not affect the source.
    this.ConstituentRecords = new System.Collections.Generic.List<NirConstituentEntry>(other.ConstituentRecords);
  }

  /// <summary>
  /// Counts only the non-zero constituents from Constituents, so the result can be lower than
  /// ConstituentCount.
  /// </summary>
  public int GetConstituentCount() => this.Constituents.Count;

  /// <summary>
  /// Matches on e(). HasConstituent, PercentDry and PercentFresh all use the first matching entry.
  /// </summary>
  public bool HasConstituent(BelviTia.CNHV2NIRConstituentType constituent) => this.ConstituentRecords.Find(t => t.e() == constituent) != null;

  public double PercentDry(BelviTia.CNHV2NIRConstituentType constituent)
  {
    NirConstituentEntry entry = this.ConstituentRecords.Find(t => t.e() == constituent);
    if (entry == null)
      return 0.0;
    double percent = entry.f();
    // For version 1, RFV is multiplied by 10 and Moisture is taken from g() instead of f(). Other
    // versions return f() unchanged.
    if (header.e == 1)
    {
      if (constituent == BelviTia.CNHV2NIRConstituentType.RFV)
        percent *= 10.0;
      else if (constituent == BelviTia.CNHV2NIRConstituentType.Moisture)
        percent = entry.g();
    }
    return percent;
  }

  public double PercentFresh(BelviTia.CNHV2NIRConstituentType constituent)
  {
    NirConstituentEntry entry = this.ConstituentRecords.Find(t => t.e() == constituent);
    if (entry == null)
      return 0.0;
    double percent = entry.g();
    // For version 1, RFV is multiplied by 10 and Moisture becomes its complement, so a g() of 12
    // gives 88.
    if (header.e == 1)
    {
      if (constituent == BelviTia.CNHV2NIRConstituentType.RFV)
        percent *= 10.0;
      else if (constituent == BelviTia.CNHV2NIRConstituentType.Moisture)
        percent = 100.0 - percent;
    }
    return percent;
  }

  protected override byte GetDefaultRecVersion() => 2;

  /// <summary>
  /// Accepts every version up to 2, including 0.
  /// </summary>
  protected override bool SupportsRecVersion(int version) => version <= this.GetDefaultRecVersion();

  protected override int ByteBufferLength()
  {
    // 35 fixed bytes plus each entry's b(), the same amount BuildByteBuffer advances the offset
    // per entry.
    int length = 35;
    foreach (NirConstituentEntry entry in this.ConstituentRecords)
      length += entry.b();
    return length;
  }

  protected override void BuildByteBuffer(ref byte[] buffer)
  {
    if (buffer.Length < this.ByteBufferLength())
      return;
    int offset = 0;
    buffer[offset] = this.Format;
    offset++;
    buffer[offset] = this.ConstituentCount;
    offset++;
    foreach (NirConstituentEntry entry in this.ConstituentRecords)
    {
      entry.c(buffer, offset);
      offset += entry.b();
    }
  }
}
