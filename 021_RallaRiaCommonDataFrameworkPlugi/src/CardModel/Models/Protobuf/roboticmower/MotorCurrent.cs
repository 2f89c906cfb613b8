/*
 * Groups three optional unsigned 32-bit values for left, right and blade in one protobuf-net
 * message, at fields 1, 2 and 3. Each is written only when it is not null, so any subset may be
 * present.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower
{
  [global::ProtoBuf.ProtoContractAttribute(Name=@"MotorCurrent")]
  public class MotorCurrent : global::ProtoBuf.IExtensible
  {
    private uint? _MotorCurrentLeft;
    /// <summary>
    /// Uses plain varint encoding, so 100 takes one byte and 200 takes two. The field number, not
    /// the name, must stay fixed for existing payloads to read correctly.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"MotorCurrentLeft", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? MotorCurrentLeft
    {
      get { return _MotorCurrentLeft; }
      set { _MotorCurrentLeft = value; }
    }
    private uint? _MotorCurrentRight;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"MotorCurrentRight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? MotorCurrentRight
    {
      get { return _MotorCurrentRight; }
      set { _MotorCurrentRight = value; }
    }
    private uint? _MotorCurrentBlade;
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"MotorCurrentBlade", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? MotorCurrentBlade
    {
      get { return _MotorCurrentBlade; }
      set { _MotorCurrentBlade = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Unknown fields are kept here and written back on serialization. The holder is created only
    /// on demand.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
