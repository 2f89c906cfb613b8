/*
 * Wraps one optional MowerSpeedMax_E value as the protobuf message MowerSpeedMax on field 1.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower
{
    [global::ProtoBuf.ProtoContract(Name=@"MowerSpeedMax")]
    public partial class MowerSpeedMax : global::ProtoBuf.IExtensible
    {
        private MowerSpeedMax_E? _MowerSpeedMax_value;

        /// <summary>
        /// The enum travels as the varint of its underlying number under tag byte 0x08. Null writes
        /// nothing, so after reading, this property is null rather than the enum's zero member.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"MowerSpeedMax_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public MowerSpeedMax_E? MowerSpeedMax_value
        {
            get { return _MowerSpeedMax_value; }
            set { _MowerSpeedMax_value = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

}
