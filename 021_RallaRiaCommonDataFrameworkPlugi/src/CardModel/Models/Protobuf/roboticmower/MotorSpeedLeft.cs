/*
 * Serializes one optional signed integer as protobuf-net field 1 with ZigZag encoding. A null
 * property writes nothing.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower
{
  [global::ProtoBuf.ProtoContractAttribute(Name=@"MotorSpeedLeft")]
  public class MotorSpeedLeft : global::ProtoBuf.IExtensible
  {
    private int? _sint32_value;
    /// <summary>
    /// Field 1 is the wire key. The Name string does not affect the binary encoding.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"sint32_value", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public int? sint32_value
    {
      get { return _sint32_value; }
      set { _sint32_value = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
