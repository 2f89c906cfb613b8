/*
 * Carries one optional MowerID_E value as the protobuf message MowerID on field 1.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower
{
    [global::ProtoBuf.ProtoContract(Name=@"MowerID")]
    public partial class MowerID : global::ProtoBuf.IExtensible
    {
        private MowerID_E? _MowerID_value;

        /// <summary>
        /// The enum is written as its underlying number in a varint, so members of MowerID_E must
        /// keep their numbers for stored data to read back the same.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"MowerID_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public MowerID_E? MowerID_value
        {
            get { return _MowerID_value; }
            set { _MowerID_value = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

}
