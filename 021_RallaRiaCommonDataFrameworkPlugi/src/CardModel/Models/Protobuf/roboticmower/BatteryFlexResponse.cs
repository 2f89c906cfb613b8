/*
 * Wraps an optional unsigned integer as protobuf-net field 1, varint encoded. A value of 0 is
 * still written because it is not null, while null writes nothing.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower
{
  [global::ProtoBuf.ProtoContractAttribute(Name=@"BatteryFlexResponse")]
  public class BatteryFlexResponse : global::ProtoBuf.IExtensible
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
    /// Holds unknown fields in an object created only when needed, so re-serialization does not
    /// lose them.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
