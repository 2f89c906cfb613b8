/*
 * Wraps an optional unsigned 32-bit value as protobuf-net field 1 in varint form. Because the type
 * is unsigned, it cannot carry a negative reading.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower
{
  [global::ProtoBuf.ProtoContractAttribute(Name=@"BladeControllerTemperature")]
  public class BladeControllerTemperature : global::ProtoBuf.IExtensible
  {
    private uint? _uint32_value;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"uint32_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? uint32_value
    {
      get { return _uint32_value; }
      set { _uint32_value = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Unknown fields from incoming data are kept here and written back out.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
