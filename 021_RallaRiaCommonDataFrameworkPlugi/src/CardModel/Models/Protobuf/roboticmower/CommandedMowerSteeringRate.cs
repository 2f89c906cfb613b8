/*
 * Serializes an optional signed integer as protobuf-net field 1. Setting it to null drops the
 * field from the message.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower
{
  [global::ProtoBuf.ProtoContractAttribute(Name=@"CommandedMowerSteeringRate")]
  public class CommandedMowerSteeringRate : global::ProtoBuf.IExtensible
  {
    private int? _sint32_value;
    /// <summary>
    /// ZigZag encodes a negative such as -64 as 127, which is still one byte.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"sint32_value", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public int? sint32_value
    {
      get { return _sint32_value; }
      set { _sint32_value = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Unknown fields are kept here so they survive a round trip.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
