/*
 * Maps a multi-swath guidance setup onto the GuidanceNative accessors and persists it in two
 * binary layouts. Version 1 carries the full set of swath fields; version 2 carries only the
 * reference coordinates, a swath number, a 32-byte block and the polygon. Records come from a
 * stream, from a SwathSetup, or from an id and a name with defaults. The numeric accessors convert
 * between scaled integer fields and doubles, and most setters call base.Stamp() after storing a
 * value. The polygon is read and written relative to the reference latitude and longitude in e and
 * f, so those must hold their final values first.
 */
using BelviTia;
internal class MultiSwathSetupRecord : GuidanceNative
{
  public MultiSwathSetupRecord(RecordHeader header, System.IO.BinaryReader reader)
  {
    this.header = header;
    this.idType = V2Record.V2IDTypes.IDAsstring;
    this.g = null;
    this.ad = null;
    this.ae = 0;
    if (this.SupportsRecVersion(header.e))
    {
      // The version-1 layout has 99 fixed bytes before the polygon, the same count that
      // ByteBufferLength adds.
      if (header.e == 1)
      {
        this.p = reader.ReadByte();
        this.q = System.Text.Encoding.ASCII.GetString(reader.ReadBytes(8), 0, 8).TrimEnd(new char[1]);
        this.tq = TextEncodings.Default.GetString(reader.ReadBytes(18), 0, 18).TrimEnd(new char[1]);
        this.tr = reader.ReadByte();
        this.w = new CompactTimestamp(reader.ReadByte(), reader.ReadByte(), reader.ReadByte(), reader.ReadByte(), reader.ReadByte(), reader.ReadByte());
        this.x = new CompactTimestamp(reader.ReadByte(), reader.ReadByte(), reader.ReadByte(), reader.ReadByte(), reader.ReadByte(), reader.ReadByte());
        this.ts = reader.ReadByte();
        this.d = reader.ReadInt32();
        this.r = reader.ReadUInt32();
        this.s = reader.ReadUInt32();
        this.t = reader.ReadUInt32();
        this.u = reader.ReadUInt16();
        this.m = reader.ReadByte();
        this.y = reader.ReadByte();
        this.v = reader.ReadInt16();
        this.e = reader.ReadInt16();
        this.f = reader.ReadInt16();
        this.n = reader.ReadBytes(32);
        this.z = 0;
        // e and f were read just above, so the polygon is decoded against this record's reference
        // coordinates. Moving this line before them would decode it against default values.
        this.g = new PolygonSpatial(reader, this.ReferenceLatitude(), this.ReferenceLongitude());
      }
      else if (header.e == 2)
      {
        // Version 2 holds no name, group, times or dimensions, so those fields stay at their
        // defaults.
        this.e = reader.ReadInt16();
        this.f = reader.ReadInt16();
        this.z = reader.ReadUInt16();
        this.n = reader.ReadBytes(32);
        this.g = new PolygonSpatial(reader, this.ReferenceLatitude(), this.ReferenceLongitude());
      }
    }
    else
      reader.BaseStream.Seek(header.rl, System.IO.SeekOrigin.Current);
  }

  /// <summary>
  /// Copies the setup field by field through this class's setters, so each value gets the same
  /// scaling, clamping and truncation as a direct set.
  /// </summary>
  public MultiSwathSetupRecord(SwathSetup setup)
  {
    this.g = null;
    this.ad = null;
    this.ae = 0;
    this.p = 0;
    this.InitFromString(setup.GetIdString(), setup.GetName(), V2Record.V2RecTypes.AutoGuidanceMultiSwathSetup);
    this.SwathName(setup.SwathName());
    this.SwathType(setup.SwathType());
    this.DGPSType(setup.DGPSType());
    this.RemarkDistance(setup.RemarkDistance());
    this.ReferenceLatitude(setup.ReferenceLatitude());
    this.ReferenceLongitude(setup.ReferenceLongitude());
    this.g = (PolygonSpatial) setup.Points().Duplicate();
    this.ModifedTime(setup.ModifedTime());
    this.CreatedTime(setup.CreatedTime());
    this.Heading(setup.Heading());
    this.CircleRadius(setup.CircleRadius());
    this.SwathWidth(setup.SwathWidth());
    this.MinTurningRadius(setup.MinTurningRadius());
    this.NumHeadlands(setup.NumHeadlands());
    this.NumSkippedSwaths(setup.NumSkippedSwaths());
    this.LastSkippedSwathNum(setup.LastSkippedSwathNum());
    this.SwathGroup(setup.SwathGroup());
    this.SwathNumber(setup.SwathNumber());
  }

  public MultiSwathSetupRecord(string id, string name)
  {
    this.InitFromString(id, name, V2Record.V2RecTypes.AutoGuidanceMultiSwathSetup);
    // tr and ts start at 9 and 15. e and f start at 200, the value SnapReferenceToFirstPoint
    // replaces. Both dates start at 2007 with every other part set to 1.
    this.tr = 9;
    this.ts = 15;
    this.d = 0;
    this.e = 200;
    this.f = 200;
    this.h = 2007;
    this.i = new byte[5]{ 1, 1, 1, 1, 1 };
    this.j = 2007;
    this.k = new byte[5]{ 1, 1, 1, 1, 1 };
    this.g = new PolygonSpatial(BelviTia.V2_PolygonDirection.V2_DirectionUndefined, BelviTia.V2_PolygonType.V2_External);
    this.l = 1;
    this.m = 0;
    this.n = new byte[32];
    this.o = new byte[46];
    this.ae = 0;
    this.ad = null;
    this.p = 0;
    this.r = 0U;
    this.s = 0U;
    this.t = 0U;
    this.u = 0;
    this.v = 0;
    this.w = new CompactTimestamp();
    this.x = new CompactTimestamp();
    this.y = 0;
    this.z = 0;
  }

  public override V2Record Duplicate()
  {
    // The id/name constructor allocates n, o, i and k so that Copy can write into them with
    // CopyTo.
    MultiSwathSetupRecord copy = new MultiSwathSetupRecord(this.GetIdString(), this.GetName());
    V2Record self = this;
        copy.Copy(ref self);
    return copy;
  }

  public override void Copy(ref V2Record source)
  {
    base.Copy(ref source);
    MultiSwathSetupRecord other = (MultiSwathSetupRecord) source;
    this.tq = other.tq;
    this.tr = other.tr;
    this.ts = other.ts;
    this.d = other.d;
    this.e = other.e;
    this.f = other.f;
    // The copy gets its own polygon from Duplicate instead of sharing the source's reference.
    this.g = (PolygonSpatial) other.g.Duplicate();
    other.n.CopyTo(n, 0);
    other.o.CopyTo(o, 0);
    this.l = other.l;
    this.m = other.m;
    other.k.CopyTo(k, 0);
    other.i.CopyTo(i, 0);
    this.j = other.j;
    this.h = other.h;
    this.p = other.p;
    this.q = other.q;
    this.r = other.r;
    this.s = other.s;
    this.t = other.t;
    this.u = other.u;
    this.v = other.v;
    this.w = other.w;
    this.x = other.x;
    this.y = other.y;
    this.z = other.z;
    // ad is copied only when it exists and ae is positive. Otherwise both are cleared, so ae never
    // counts bytes that ad does not have.
    if (other.ad != null && other.ae > 0)
    {
      this.ae = other.ae;
      this.ad = new byte[this.ae];
      other.ad.CopyTo(ad, 0);
    }
    else
    {
      this.ae = 0;
      this.ad = null;
    }
  }

  public override string SwathName() => this.tq;

  /// <summary>
  /// A null name is ignored. SwathName, CreatedTime and MapTransformationType store their value
  /// without calling base.Stamp().
  /// </summary>
  public override void SwathName(string value)
  {
    if (value == null)
      return;
    this.tq = value.Length < 18 ? value : value.Substring(0, 18);
  }

  /// <summary>
  /// Always reports MultiSwathPlus, whatever byte the setter stored in tr.
  /// </summary>
  public override GuidanceNative.V2_SwathType SwathType() => GuidanceNative.V2_SwathType.MultiSwathPlus;

  public override void SwathType(GuidanceNative.V2_SwathType value)
  {
    this.tr = (byte) value;
    base.Stamp();
  }

  public override GuidanceNative.V2_DGPSType DGPSType() => (GuidanceNative.V2_DGPSType) this.ts;

  public override void DGPSType(GuidanceNative.V2_DGPSType value)
  {
    this.ts = (byte) value;
    base.Stamp();
  }

  public override double RemarkDistance() => System.Math.Round(d * 0.001, 3);

  public override void RemarkDistance(double value)
  {
    // Stored in thousandths: 12.3456 becomes 12346 and reads back as 12.346.
    this.d = (int) System.Math.Round(value / 0.001, 0);
    base.Stamp();
  }

  public override double ReferenceLatitude() => e;

  public override void ReferenceLatitude(double value)
  {
    // The short cast drops the fraction toward zero, so 45.9 is stored as 45. The same applies to
    // the longitude.
    this.e = (short) value;
    base.Stamp();
  }

  public override double ReferenceLongitude() => f;

  public override void ReferenceLongitude(double value)
  {
    this.f = (short) value;
    base.Stamp();
  }

  public override PolygonSpatial Points() => this.g;

  public override void Points(PolygonSpatial value)
  {
    this.g = value;
    base.Stamp();
  }

  /// <summary>
  /// A year offset of zero means unset and returns default(DateTime). As a result, only years 1971
  /// to 2225 round-trip through the byte offset.
  /// </summary>
  public override System.DateTime ModifedTime() => this.x.YearOffset != 0 ? new System.DateTime(x.YearOffset + 1970, x.Month, x.Day, x.Hour, x.Minute, x.Second) : new System.DateTime();

  public override void ModifedTime(System.DateTime value)
  {
    this.x.YearOffset = (byte) (value.Year - 1970);
    this.x.Month = (byte) value.Month;
    this.x.Day = (byte) value.Day;
    this.x.Hour = (byte) value.Hour;
    this.x.Minute = (byte) value.Minute;
    this.x.Second = (byte) value.Second;
    base.Stamp();
  }

  public override System.DateTime CreatedTime() => this.w.YearOffset != 0 ? new System.DateTime(w.YearOffset + 1970, w.Month, w.Day, w.Hour, w.Minute, w.Second) : new System.DateTime();

  public override void CreatedTime(System.DateTime value)
  {
    this.w.YearOffset = (byte) (value.Year - 1970);
    this.w.Month = (byte) value.Month;
    this.w.Day = (byte) value.Day;
    this.w.Hour = (byte) value.Hour;
    this.w.Minute = (byte) value.Minute;
    this.w.Second = (byte) value.Second;
  }

  /// <summary>
  /// r holds hundred-thousandths; the value uint.MaxValue is read as 0.0.
  /// </summary>
  public override double Heading() => r != (long) uint.MaxValue ? System.Math.Round(r * 1E-05, 5) : 0.0;

  public override void Heading(double value)
  {
    // Wraps the raw value into the range 0 to 36000000. For example, -90 gives -9000000, which is
    // raised to 27000000 and reads back as 270.
    int raw = (int) System.Math.Round(value / 1E-05, 0) % 36000000;
    if (raw < 0)
      raw += 36000000;
    this.r = (uint) raw;
    base.Stamp();
  }

  public override double CircleRadius() => s != (long) uint.MaxValue ? System.Math.Round(s * 0.001, 3) : 0.0;

  public override void CircleRadius(double value)
  {
    // Negative values are stored as 0; 2.5 is stored as 2500. SwathWidth below follows the same
    // rule.
    if (value < 0.0)
      this.s = 0U;
    else
      this.s = (uint) System.Math.Round(value / 0.001, 0);
    base.Stamp();
  }

  public override double SwathWidth() => t != (long) uint.MaxValue ? System.Math.Round(t * 0.001, 3) : 0.0;

  public override void SwathWidth(double value)
  {
    if (value < 0.0)
      this.t = 0U;
    else
      this.t = (uint) System.Math.Round(value / 0.001, 0);
    base.Stamp();
  }

  /// <summary>
  /// Stored in tenths, so 7.3 becomes 73. ushort.MaxValue reads as 0.0.
  /// </summary>
  public override double MinTurningRadius() => u != ushort.MaxValue ? System.Math.Round(u * 0.1, 1) : 0.0;

  public override void MinTurningRadius(double value)
  {
    if (value < 0.0)
      this.u = 0;
    else
      this.u = (ushort) System.Math.Round(value / 0.1, 0);
    base.Stamp();
  }

  public override int NumHeadlands() => m;

  public override void NumHeadlands(int value)
  {
    // The byte cast keeps only the low 8 bits, so 300 becomes 44. The other count setters behave
    // the same way.
    this.m = (byte) value;
    base.Stamp();
  }

  public override int NumSkippedSwaths() => y;

  public override void NumSkippedSwaths(int value)
  {
    this.y = (byte) value;
    base.Stamp();
  }

  public override int LastSkippedSwathNum() => v;

  public override void LastSkippedSwathNum(int value)
  {
    this.v = (byte) value;
    base.Stamp();
  }

  public override string SwathGroup() => this.q;

  public override void SwathGroup(string value)
  {
    // Groups are cut to fit the 8-character slot.
    this.q = value.Length < 8 ? value : value.Substring(0, 8);
    base.Stamp();
  }

  public override int SwathNumber() => z;

  public override void SwathNumber(int value)
  {
    this.z = (byte) value;
    base.Stamp();
  }

  public override GuidanceNative.V2_MapTransformationType MapTransformationType() => this.ac;

  public override void MapTransformationType(GuidanceNative.V2_MapTransformationType value) => this.ac = value;

  public void SnapReferenceToFirstPoint()
  {
    // Returns unless e or f still equals 200. In that case both are replaced by the first polygon
    // point's coordinates, truncated to whole values.
    if (e != 200 && f != 200)
      return;
    PointSpatial firstPoint = this.g.GetPoint(0);
    this.e = (short) firstPoint.GetLatitude();
    this.f = (short) firstPoint.GetLongitude();
  }

  /// <summary>
  /// The total is the payload length plus 33, so it follows header.e through ByteBufferLength.
  /// </summary>
  public int GetRecordSize() => 33 + this.ByteBufferLength();

  /// <summary>
  /// Unlike the SwathSetup constructor, this leaves the id, name, reference coordinates, polygon
  /// and swath number as they are.
  /// </summary>
  public void LoadFromSetup(SwathSetup setup)
  {
    this.SwathName(setup.SwathName());
    this.SwathType(setup.SwathType());
    this.DGPSType(setup.DGPSType());
    this.RemarkDistance(setup.RemarkDistance());
    this.ModifedTime(setup.ModifedTime());
    this.CreatedTime(setup.CreatedTime());
    this.Heading(setup.Heading());
    this.CircleRadius(setup.CircleRadius());
    this.SwathWidth(setup.SwathWidth());
    this.MinTurningRadius(setup.MinTurningRadius());
    this.NumHeadlands(setup.NumHeadlands());
    this.NumSkippedSwaths(setup.NumSkippedSwaths());
    this.LastSkippedSwathNum(setup.LastSkippedSwathNum());
    this.SwathGroup(setup.SwathGroup());
  }

  protected override byte GetDefaultRecVersion() => 2;

  protected override bool SupportsRecVersion(int version) => version == 1 || version == 2;

  /// <summary>
  /// The polygon's own length is added to 99 for version 1, or to 38 (2+2+2+32) for version 2.
  /// </summary>
  protected override int ByteBufferLength() => header.e == 1 ? 99 + this.g.ByteBufferLength() : 38 + this.g.ByteBufferLength();

  protected override void BuildByteBuffer(ref byte[] buffer)
  {
    // A buffer that is too short is left unwritten.
    if (buffer.Length < this.ByteBufferLength())
      return;
    int offset = 0;
    if (header.e == 1)
    {
      buffer[offset] = this.p;
      offset++;
      System.Text.Encoding.ASCII.GetBytes(this.q).CopyTo(buffer, offset);
      offset += 8;
      TextEncodings.Default.GetBytes(this.tq).CopyTo(buffer, offset);
      offset += 18;
      buffer[offset] = this.tr;
      offset++;
      this.w.ToBytes().CopyTo(buffer, offset);
      offset += this.w.GetSize();
      this.x.ToBytes().CopyTo(buffer, offset);
      offset += this.x.GetSize();
      buffer[offset] = this.ts;
      offset++;
      System.BitConverter.GetBytes(this.d).CopyTo(buffer, offset);
      offset += 4;
      System.BitConverter.GetBytes(this.r).CopyTo(buffer, offset);
      offset += 4;
      System.BitConverter.GetBytes(this.s).CopyTo(buffer, offset);
      offset += 4;
      System.BitConverter.GetBytes(this.t).CopyTo(buffer, offset);
      offset += 4;
      System.BitConverter.GetBytes(this.u).CopyTo(buffer, offset);
      offset += 2;
      buffer[offset] = this.m;
      offset++;
      buffer[offset] = this.y;
      offset++;
      System.BitConverter.GetBytes(this.v).CopyTo(buffer, offset);
      offset += 2;
      System.BitConverter.GetBytes(this.e).CopyTo(buffer, offset);
      offset += 2;
      System.BitConverter.GetBytes(this.f).CopyTo(buffer, offset);
      offset += 2;
      this.n.CopyTo(buffer, offset);
      offset += 32;
    }
    else
    {
      System.BitConverter.GetBytes(this.e).CopyTo(buffer, offset);
      offset += 2;
      System.BitConverter.GetBytes(this.f).CopyTo(buffer, offset);
      offset += 2;
      System.BitConverter.GetBytes(this.z).CopyTo(buffer, offset);
      offset += 2;
      this.n.CopyTo(buffer, offset);
      offset += 32;
    }
    // The polygon goes last, at the offset after whichever header layout was written, and is
    // encoded relative to e and f.
    this.g.WriteBuffer(buffer, this.ReferenceLatitude(), this.ReferenceLongitude(), offset);
  }
}
