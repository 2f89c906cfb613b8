/*
 * Holds one optional unsigned integer as the protobuf message LogCountRecord on field 1.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower
{
    [global::ProtoBuf.ProtoContract(Name=@"LogCountRecord")]
    public partial class LogCountRecord : global::ProtoBuf.IExtensible
    {
        private uint? _uint32_value;

        /// <summary>
        /// TwosComplement on a uint is a plain varint: values up to 127 take one byte, and the full
        /// 32-bit range takes at most five.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"uint32_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? uint32_value
        {
            get { return _uint32_value; }
            set { _uint32_value = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

}
