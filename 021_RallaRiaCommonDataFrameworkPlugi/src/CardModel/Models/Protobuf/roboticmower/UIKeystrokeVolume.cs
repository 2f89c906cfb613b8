/*
 * Carries one optional VolumeLevel_E value as protobuf-net field 1 in its own message. A null
 * value is left out, and a payload without the field reads back as null.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower
{
  [global::ProtoBuf.ProtoContractAttribute(Name=@"UIKeystrokeVolume")]
  public class UIKeystrokeVolume : global::ProtoBuf.IExtensible
  {
    private RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower.VolumeLevel_E? _UIKeystrokeVolume_value;
    /// <summary>
    /// Field number 1 identifies this value on the wire, so changing it stops existing payloads
    /// from filling this property.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"UIKeystrokeVolume_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower.VolumeLevel_E? UIKeystrokeVolume_value
    {
      get { return _UIKeystrokeVolume_value; }
      set { _UIKeystrokeVolume_value = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Keeps unknown fields so they survive a round trip.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
