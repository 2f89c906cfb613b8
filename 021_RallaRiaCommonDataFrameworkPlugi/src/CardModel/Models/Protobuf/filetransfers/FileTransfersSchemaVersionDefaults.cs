/*
 * Carries default schema version numbers for the file transfer messages: 0 for major and 4 for
 * minor. The defaults come from field initializers, not from anything on the wire. Both fields
 * stay nullable, so a caller can clear either one.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.filetransfers
{
    [global::ProtoBuf.ProtoContract(Name=@"FileTransfersSchemaVersionDefaults")]
    public class FileTransfersSchemaVersionDefaults : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Starts at 0. Because the field is nullable and has no default-value attribute, that 0 is
        /// still written; only setting it to null drops tag 1.
        /// </summary>
        private uint? _proto_major_version = (uint?)0;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"proto_major_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? proto_major_version
        {
            get { return _proto_major_version; }
            set { _proto_major_version = value; }
        }
        /// <summary>
        /// Starts at 4. A decoded message that lacks tag 2 therefore reads back as 4, since
        /// protobuf-net runs the constructor by default.
        /// </summary>
        private uint? _proto_minor_version = (uint?)4;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"proto_minor_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? proto_minor_version
        {
            get { return _proto_minor_version; }
            set { _proto_minor_version = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
