/*
 * Holds three optional signed integers for left, right and blade in one protobuf-net message, at
 * field numbers 1 to 3. Each null property is left out on write and stays null on read.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower
{
  [global::ProtoBuf.ProtoContractAttribute(Name=@"ActualMotorDirection")]
  public class ActualMotorDirection : global::ProtoBuf.IExtensible
  {
    private int? _ActualMotorDirLeft;
    /// <summary>
    /// ZigZag maps signed values to small varints: 0 to 0, -1 to 1, 1 to 2. A negative direction
    /// therefore costs one byte, where plain two's complement would take ten.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"ActualMotorDirLeft", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public int? ActualMotorDirLeft
    {
      get { return _ActualMotorDirLeft; }
      set { _ActualMotorDirLeft = value; }
    }
    private int? _ActualMotorDirRight;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"ActualMotorDirRight", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public int? ActualMotorDirRight
    {
      get { return _ActualMotorDirRight; }
      set { _ActualMotorDirRight = value; }
    }
    private int? _ActualMotorDirBlade;
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"ActualMotorDirBlade", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public int? ActualMotorDirBlade
    {
      get { return _ActualMotorDirBlade; }
      set { _ActualMotorDirBlade = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Stores fields this class does not declare, created only when first needed, and writes them
    /// back on re-serialization.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
