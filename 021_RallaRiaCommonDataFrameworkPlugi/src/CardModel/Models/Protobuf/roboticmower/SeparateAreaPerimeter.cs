/*
 * Exposes one optional unsigned 32-bit value as protobuf-net field 1 in plain varint form. A null
 * value drops it from the output.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower
{
  [global::ProtoBuf.ProtoContractAttribute(Name=@"SeparateAreaPerimeter")]
  public class SeparateAreaPerimeter : global::ProtoBuf.IExtensible
  {
    private uint? _uint32_value;
    /// <summary>
    /// Because the type is uint, values above 2^31 still avoid the ten-byte negative form and take
    /// at most five bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"uint32_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? uint32_value
    {
      get { return _uint32_value; }
      set { _uint32_value = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
