/*
 * Wraps one nullable boolean as protobuf-net field 1. When set, it is encoded as varint 0 or 1;
 * when null, it is left out.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower
{
  [global::ProtoBuf.ProtoContractAttribute(Name=@"MowerInStopMode")]
  public class MowerInStopMode : global::ProtoBuf.IExtensible
  {
    private bool? _bool_value;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"bool_value", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool? bool_value
    {
      get { return _bool_value; }
      set { _bool_value = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Stores fields this class does not declare. The store is created only when createIfMissing is
    /// true.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
