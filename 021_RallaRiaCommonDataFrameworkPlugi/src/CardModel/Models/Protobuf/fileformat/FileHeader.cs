/*
 * Declares a protobuf-net message for a header record, with four numbered fields and an extension
 * store. The ProtoBuf library reads the ProtoMember attributes to map each property to its wire
 * tag and encoding. The class has no logic of its own, so the tag numbers, the IsRequired flags
 * and the data formats make up the whole contract. Only field 1 is required; the other fields may
 * be left out independently.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.fileformat
{
    [global::ProtoBuf.ProtoContract(Name=@"FileHeader")]
    public class FileHeader : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Field 1 is required, so protobuf-net writes it even when it holds 0. A plain uint has no
        /// absent state, unlike the nullable fields below.
        /// </summary>
        private uint _proto_major_version;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"proto_major_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint proto_major_version
        {
            get { return _proto_major_version; }
            set { _proto_major_version = value; }
        }
        /// <summary>
        /// Nullable, so null leaves tag 2 off the wire. Any value, including 0, is written as a
        /// varint, and values under 128 take one byte.
        /// </summary>
        private uint? _start_marker;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"start_marker", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? start_marker
        {
            get { return _start_marker; }
            set { _start_marker = value; }
        }
        private uint? _proto_minor_version;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"proto_minor_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? proto_minor_version
        {
            get { return _proto_minor_version; }
            set { _proto_minor_version = value; }
        }
        /// <summary>
        /// A null string omits tag 4; otherwise the text is written as UTF-8 bytes behind a length
        /// prefix.
        /// </summary>
        private string _source_software_major_version;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"source_software_major_version", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string source_software_major_version
        {
            get { return _source_software_major_version; }
            set { _source_software_major_version = value; }
        }
        /// <summary>
        /// Holds fields whose tags this class does not declare, so a message that is decoded and
        /// then re-encoded keeps them. The store is created only when it is asked for with
        /// createIfMissing true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
