/*
 * Carries two optional SignalPresence_E values, at fields 1 and 2, in a single protobuf-net
 * message. Each is written only when it is not null, so either may be sent alone.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower
{
  [global::ProtoBuf.ProtoContractAttribute(Name=@"SignalPresence")]
  public class SignalPresence : global::ProtoBuf.IExtensible
  {
    private RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower.SignalPresence_E? _SignalPresence_value_BW;
    /// <summary>
    /// Field numbers 1 and 2, not the names, tell the two values apart on the wire. Swapping the
    /// numbers would swap the values read from existing payloads.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"SignalPresence_value_BW", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower.SignalPresence_E? SignalPresence_value_BW
    {
      get { return _SignalPresence_value_BW; }
      set { _SignalPresence_value_BW = value; }
    }
    private RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower.SignalPresence_E? _SignalPresence_value_HW;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"SignalPresence_value_HW", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower.SignalPresence_E? SignalPresence_value_HW
    {
      get { return _SignalPresence_value_HW; }
      set { _SignalPresence_value_HW = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Unknown fields from input are kept here and written back out. The holder is created only
    /// when needed.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
