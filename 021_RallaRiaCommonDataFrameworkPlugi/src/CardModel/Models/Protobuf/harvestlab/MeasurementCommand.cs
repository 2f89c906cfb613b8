/*
 * Wraps a single optional unsigned command code at tag 1, so a command travels as its own protobuf
 * message, and any other fields sent with it are kept in the extension object.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.harvestlab {
  [global::ProtoBuf.ProtoContract(Name=@"MeasurementCommand")]
  public class MeasurementCommand : global::ProtoBuf.IExtensible
  {
    private uint? _dt_measurement_command;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"dt_measurement_command", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? dt_measurement_command
    {
      get { return _dt_measurement_command; }
      set { _dt_measurement_command = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
