/*
 * Holds one optional unsigned value as protobuf-net field 1 in varint form. A null value leaves
 * the field out.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower
{
  /// <summary>
  /// ProtoContract is the same attribute as ProtoContractAttribute, written without the suffix.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"BootHoldStatus")]
  public class BootHoldStatus : global::ProtoBuf.IExtensible
  {
    private uint? _BootHoldStatus_value;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"BootHoldStatus_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? BootHoldStatus_value
    {
      get { return _BootHoldStatus_value; }
      set { _BootHoldStatus_value = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
