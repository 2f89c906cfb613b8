/*
 * Wraps one optional signed 32-bit number as protobuf-net field 1 with ZigZag encoding. A null
 * value is left out.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower
{
  [global::ProtoBuf.ProtoContractAttribute(Name=@"CommandedMowerSpeed")]
  public class CommandedMowerSpeed : global::ProtoBuf.IExtensible
  {
    private int? _sint32_value;
    /// <summary>
    /// ZigZag interleaves signs, mapping -2 to 3 and 2 to 4. Values near zero therefore stay one
    /// byte in either direction.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"sint32_value", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public int? sint32_value
    {
      get { return _sint32_value; }
      set { _sint32_value = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
