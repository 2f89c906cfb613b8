/*
 * Carries one optional VehicleLockout_E value as protobuf-net field 1 of its own message. A null
 * value is left off the wire entirely.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower
{
  [global::ProtoBuf.ProtoContractAttribute(Name=@"MotorDisable")]
  public class MotorDisable : global::ProtoBuf.IExtensible
  {
    private RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower.VehicleLockout_E? _MotorDisable_value;
    /// <summary>
    /// Because the field is optional, input without tag 1 still deserializes and leaves
    /// MotorDisable_value null.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"MotorDisable_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower.VehicleLockout_E? MotorDisable_value
    {
      get { return _MotorDisable_value; }
      set { _MotorDisable_value = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Unknown fields are retained here so they survive a round trip.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
