/*
 * Protobuf-net message wrapping one optional boolean at field 1. A payload without the field
 * leaves the property null rather than false.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower
{
  [global::ProtoBuf.ProtoContractAttribute(Name=@"ChargingStatus")]
  public class ChargingStatus : global::ProtoBuf.IExtensible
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
    /// Carries unrecognized fields through a read and a write. The holder is created only when
    /// needed.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
