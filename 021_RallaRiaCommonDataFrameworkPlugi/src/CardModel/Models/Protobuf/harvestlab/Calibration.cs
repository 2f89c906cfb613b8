/*
 * Describes one calibration as a protobuf message: string identifiers, a nested Material, an
 * unsigned tag value, a unit string, a millisecond creation time and a float minimum and maximum.
 * Calibrations collects these in a repeated field, and the Material is written as an embedded,
 * length-prefixed message under tag 2.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.harvestlab {
  [global::ProtoBuf.ProtoContract(Name=@"Calibration")]
  public class Calibration : global::ProtoBuf.IExtensible
  {
    private string _calibration_erid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"calibration_erid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string calibration_erid
    {
      get { return _calibration_erid; }
      set { _calibration_erid = value; }
    }
    /// <summary>
    /// Null means tag 2 is absent; when set, the whole Material, including any unknown fields it
    /// kept, is written nested inside this message.
    /// </summary>
    private Material _material;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"material", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Material material
    {
      get { return _material; }
      set { _material = value; }
    }
    private string _constituent_erid;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"constituent_erid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string constituent_erid
    {
      get { return _constituent_erid; }
      set { _constituent_erid = value; }
    }
    private uint? _rep_domain_tag;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"rep_domain_tag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? rep_domain_tag
    {
      get { return _rep_domain_tag; }
      set { _rep_domain_tag = value; }
    }
    private string _uom;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"uom", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string uom
    {
      get { return _uom; }
      set { _uom = value; }
    }
    private string _laboratory;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"laboratory", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string laboratory
    {
      get { return _laboratory; }
      set { _laboratory = value; }
    }
    /// <summary>
    /// A ulong varint spends one byte per seven bits, so a millisecond count below 2^42 fits in six
    /// bytes, while the full 64-bit range needs up to ten.
    /// </summary>
    private ulong? _creation_timestamp_ms;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"creation_timestamp_ms", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong? creation_timestamp_ms
    {
      get { return _creation_timestamp_ms; }
      set { _creation_timestamp_ms = value; }
    }
    /// <summary>
    /// FixedSize stores the float as four bytes whatever its value. The setters do not compare the
    /// two bounds, so a consumer sees whatever pair was decoded, including one bound null and the
    /// other set.
    /// </summary>
    private float? _range_min_value;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"range_min_value", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float? range_min_value
    {
      get { return _range_min_value; }
      set { _range_min_value = value; }
    }
    private float? _range_max_value;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"range_max_value", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float? range_max_value
    {
      get { return _range_max_value; }
      set { _range_max_value = value; }
    }
    /// <summary>
    /// Unknown tags on a decoded calibration are kept here and written again, so passing a message
    /// through this type does not drop them.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
