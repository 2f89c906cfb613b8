/*
 * Carries a major and minor schema version as a protobuf message with two required unsigned
 * fields, numbered 1 and 2. Both fields start at zero. Because they are marked required,
 * protobuf-net writes them even when they are zero. Fields the contract does not define are kept
 * in an extension object, so they survive a read followed by a write.
 */
using ProtoBuf;
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf
{
    [global::ProtoBuf.ProtoContractAttribute(Name=@"EntitySyncAndWorkOrdersSchemaVersionDefaults")]
    public class EntitySyncAndWorkOrdersSchemaVersionDefaults : global::ProtoBuf.IExtensible
    {
        private uint _proto_major_version;
        /// <summary>
        /// Encoded as a plain varint, so a value below 128, such as 84, takes one byte after the
        /// tag.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"proto_major_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint proto_major_version
        {
            get { return _proto_major_version; }
            set { _proto_major_version = value; }
        }
        private uint _proto_minor_version;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"proto_minor_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint proto_minor_version
        {
            get { return _proto_minor_version; }
            set { _proto_minor_version = value; }
        }
        /// <summary>
        /// Holds unrecognized fields and stays null until it is requested with createIfMissing set
        /// to true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
