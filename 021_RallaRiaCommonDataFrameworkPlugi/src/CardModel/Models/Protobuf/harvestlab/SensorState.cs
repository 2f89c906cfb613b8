/*
 * Carries one optional unsigned sensor-state code at tag 1 as its own protobuf message.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.harvestlab {
  [global::ProtoBuf.ProtoContract(Name=@"SensorState")]
  public class SensorState : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Null means no state was sent; any set value, including 0, is written as a varint.
    /// </summary>
    private uint? _dt_sensor_state;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"dt_sensor_state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? dt_sensor_state
    {
      get { return _dt_sensor_state; }
      set { _dt_sensor_state = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
