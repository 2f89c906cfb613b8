/*
 * Serializes one nullable boolean as protobuf-net field 1. A null value is skipped, and true and
 * false go out as varint 1 and 0.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower
{
  [global::ProtoBuf.ProtoContractAttribute(Name=@"CalibrationAccFlag")]
  public class CalibrationAccFlag : global::ProtoBuf.IExtensible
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
    /// Unknown fields are retained here. The holder is created only on request.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
