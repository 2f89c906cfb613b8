/*
 * Carries one optional signed 32-bit value as ZigZag-encoded protobuf-net field 1. A null value
 * leaves it off the wire.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower
{
  [global::ProtoBuf.ProtoContractAttribute(Name=@"MotorAngularSpeedLeft")]
  public class MotorAngularSpeedLeft : global::ProtoBuf.IExtensible
  {
    private int? _sint32_value;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"sint32_value", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public int? sint32_value
    {
      get { return _sint32_value; }
      set { _sint32_value = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Holds fields not declared in this class, so re-serializing does not drop them. The holder is
    /// created only when needed.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
