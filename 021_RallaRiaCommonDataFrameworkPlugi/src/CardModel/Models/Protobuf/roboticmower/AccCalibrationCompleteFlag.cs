/*
 * Serializes one optional boolean through protobuf-net under field number 1. When the value is
 * null, nothing is written, and a read without the field leaves it null.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower
{
  [global::ProtoBuf.ProtoContractAttribute(Name=@"AccCalibrationCompleteFlag")]
  public class AccCalibrationCompleteFlag : global::ProtoBuf.IExtensible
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
    /// Keeps unknown fields from the wire in an object created only on request, so a read followed
    /// by a write keeps them.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
