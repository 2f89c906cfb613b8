/*
 * Exposes one optional unsigned 32-bit value as protobuf-net field 1 with plain varint encoding. A
 * null value leaves the field out of the output.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower
{
  [global::ProtoBuf.ProtoContractAttribute(Name=@"BatteryStatus")]
  public class BatteryStatus : global::ProtoBuf.IExtensible
  {
    private uint? _uint32_value;
    /// <summary>
    /// For a uint, TwosComplement is the ordinary varint. It never produces the ten-byte form,
    /// because the value cannot be negative.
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
