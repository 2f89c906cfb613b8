/*
 * Serializes a single optional boolean as protobuf-net field 1. True and false are written as
 * varint 1 and 0, and null is not written at all.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower
{
  [global::ProtoBuf.ProtoContractAttribute(Name=@"StopButtonStatus")]
  public class StopButtonStatus : global::ProtoBuf.IExtensible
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
    /// Keeps unknown fields through round trips. The store is created only when first needed.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
