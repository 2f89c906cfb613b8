/*
 * Wraps a single nullable VolumeLevel_E as protobuf-net field 1. When set, it is written; when
 * null, the field is skipped entirely.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower
{
  [global::ProtoBuf.ProtoContractAttribute(Name=@"UIOperationVolume")]
  public class UIOperationVolume : global::ProtoBuf.IExtensible
  {
    private RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower.VolumeLevel_E? _UIOperationVolume_value;
    /// <summary>
    /// With IsRequired = false, deserialization succeeds without tag 1 and leaves
    /// UIOperationVolume_value null rather than a default value.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"UIOperationVolume_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower.VolumeLevel_E? UIOperationVolume_value
    {
      get { return _UIOperationVolume_value; }
      set { _UIOperationVolume_value = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Holds unrecognized fields so they are written out again. The holder is created only when
    /// createIfMissing is true.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
