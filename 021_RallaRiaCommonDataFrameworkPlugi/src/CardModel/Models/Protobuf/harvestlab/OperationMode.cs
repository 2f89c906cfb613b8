/*
 * Holds an operation-mode code together with an equipment type from the session namespace, so this
 * message depends on the numeric values of that enum.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.harvestlab {
  [global::ProtoBuf.ProtoContract(Name=@"OperationMode")]
  public class OperationMode : global::ProtoBuf.IExtensible
  {
    private uint? _dt_operation_mode;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"dt_operation_mode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? dt_operation_mode
    {
      get { return _dt_operation_mode; }
      set { _dt_operation_mode = value; }
    }
    /// <summary>
    /// Nullable, so a missing tag 2 reads as null instead of default(EEquipmentType); the enum's
    /// underlying number is what goes on the wire, so renumbering EEquipmentType members changes
    /// how stored messages decode.
    /// </summary>
    private global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session.EEquipmentType? _equipment_type;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"equipment_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session.EEquipmentType? equipment_type
    {
      get { return _equipment_type; }
      set { _equipment_type = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
