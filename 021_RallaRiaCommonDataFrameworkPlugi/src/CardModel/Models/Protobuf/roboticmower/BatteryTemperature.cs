/*
 * Carries one optional signed 32-bit value as protobuf-net field 1. A null value is left out.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower
{
  [global::ProtoBuf.ProtoContractAttribute(Name=@"BatteryTemperature")]
  public class BatteryTemperature : global::ProtoBuf.IExtensible
  {
    private int? _sint32_value;
    /// <summary>
    /// ZigZag keeps negatives short. For example, -5 becomes 9 and fits in one byte, where plain
    /// two's complement would need ten.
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
