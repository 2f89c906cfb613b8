/*
 * Stores an optional signed 32-bit count as ZigZag protobuf-net field 1. A null value is left out,
 * and a missing field reads back as null.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower
{
  [global::ProtoBuf.ProtoContractAttribute(Name=@"MotorRpmLeft")]
  public class MotorRpmLeft : global::ProtoBuf.IExtensible
  {
    private int? _sint32_value;
    /// <summary>
    /// ZigZag keeps -1 to a single byte.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"sint32_value", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public int? sint32_value
    {
      get { return _sint32_value; }
      set { _sint32_value = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Stores undeclared fields so a rewrite keeps them. The store is created only when needed.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
