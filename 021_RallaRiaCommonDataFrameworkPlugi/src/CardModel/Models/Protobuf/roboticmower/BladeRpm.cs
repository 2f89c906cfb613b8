/*
 * Stores one optional signed integer as protobuf-net field 1 using ZigZag, so 1 encodes as 2 and
 * -1 as 1. A null value writes nothing.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower
{
  [global::ProtoBuf.ProtoContractAttribute(Name=@"BladeRpm")]
  public class BladeRpm : global::ProtoBuf.IExtensible
  {
    private int? _sint32_value;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"sint32_value", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public int? sint32_value
    {
      get { return _sint32_value; }
      set { _sint32_value = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Keeps undeclared fields for round trips. The store is created only when first needed.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
