/*
 * Wraps one optional HomingManeuver_E value as the protobuf message HomingManeuver on field 1.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower
{
    [global::ProtoBuf.ProtoContract(Name=@"HomingManeuver")]
    public partial class HomingManeuver : global::ProtoBuf.IExtensible
    {
        private HomingManeuver_E? _HomingManeuver_value;

        /// <summary>
        /// protobuf-net writes the enum's underlying number as a varint under tag 0x08. A null
        /// value leaves the message empty apart from any preserved unknown fields.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"HomingManeuver_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public HomingManeuver_E? HomingManeuver_value
        {
            get { return _HomingManeuver_value; }
            set { _HomingManeuver_value = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
