/*
 * Wraps one optional value of the enum CorridorDockBackup_E as the protobuf message
 * CorridorDockBackup on field 1.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower
{
    [global::ProtoBuf.ProtoContract(Name=@"CorridorDockBackup")]
    public partial class CorridorDockBackup : global::ProtoBuf.IExtensible
    {
        private CorridorDockBackup_E? _CorridorDockBackup_value;

        /// <summary>
        /// The enum goes on the wire as the varint of its underlying number, and null is left out.
        /// Changing a member's number in CorridorDockBackup_E therefore changes both the bytes
        /// written and how stored data reads back.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"CorridorDockBackup_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public CorridorDockBackup_E? CorridorDockBackup_value
        {
            get { return _CorridorDockBackup_value; }
            set { _CorridorDockBackup_value = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
