/*
 * Single-field protobuf-net message holding an optional uint at tag 1. It is written as an
 * unsigned varint, so 300 takes two bytes.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower
{
  [global::ProtoBuf.ProtoContractAttribute(Name=@"BatteryFlexCommand")]
  public class BatteryFlexCommand : global::ProtoBuf.IExtensible
  {
    private uint? _uint32_value;
    /// <summary>
    /// With IsRequired = false, a message without this field still deserializes, and the property
    /// stays null.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"uint32_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? uint32_value
    {
      get { return _uint32_value; }
      set { _uint32_value = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
