/*
 * Carries the same required major and minor pair as the entity sync message, under its own
 * contract name. Unset fields stay zero and are still written because they are required. Unknown
 * fields go to the extension object.
 */
using ProtoBuf;
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf
{
    [global::ProtoBuf.ProtoContractAttribute(Name=@"TwoWayMessagesSchemaVersionDefaults")]
    public class TwoWayMessagesSchemaVersionDefaults : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Tag 1, where TwosComplement writes the uint as an unsigned varint, so 300 takes two
        /// bytes.
        /// </summary>
        private uint _proto_major_version;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"proto_major_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint proto_major_version
        {
            get { return _proto_major_version; }
            set { _proto_major_version = value; }
        }
        /// <summary>
        /// Tag 2 is required like field 1, so a value of 0 is still emitted rather than skipped.
        /// </summary>
        private uint _proto_minor_version;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"proto_minor_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint proto_minor_version
        {
            get { return _proto_minor_version; }
            set { _proto_minor_version = value; }
        }
        /// <summary>
        /// Passing createIfMissing false returns the current object, which stays null until it has
        /// been created.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
