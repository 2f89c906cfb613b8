/*
 * Pairs a constituent identifier with a float value and a float quality figure, all optional;
 * ConstituentValues collects these in a repeated field.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.harvestlab {
  [global::ProtoBuf.ProtoContract(Name=@"ConstituentValue")]
  public class ConstituentValue : global::ProtoBuf.IExtensible
  {
    private string _constituent_erid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"constituent_erid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string constituent_erid
    {
      get { return _constituent_erid; }
      set { _constituent_erid = value; }
    }
    /// <summary>
    /// The backing field is named _value so the setter's assignment targets it; inside the setter,
    /// the bare name value is the implicit parameter, not this property.
    /// </summary>
    private float? _value;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float? value
    {
      get { return _value; }
      set { _value = value; }
    }
    /// <summary>
    /// Encoded as a fixed four-byte float; a null leaves the field off the wire, which a reader
    /// must treat differently from a stored 0.
    /// </summary>
    private float? _quality_indicator_mdistance;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"quality_indicator_mdistance", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float? quality_indicator_mdistance
    {
      get { return _quality_indicator_mdistance; }
      set { _quality_indicator_mdistance = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
