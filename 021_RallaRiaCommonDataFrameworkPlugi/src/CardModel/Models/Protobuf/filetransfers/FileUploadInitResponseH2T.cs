/*
 * Defines the reply that starts an upload. It carries required version numbers, the file's
 * FileTransferInfo, an offset, a chunk size, a repeated list of URL strings and an expiry
 * timestamp. The list is created once and exposed without a setter, so callers fill it with Add
 * and the serializer appends decoded entries to the same instance. Unrecognised tags are kept in
 * the extension store.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.filetransfers
{
    [global::ProtoBuf.ProtoContract(Name=@"FileUploadInitResponseH2T")]
    public class FileUploadInitResponseH2T : global::ProtoBuf.IExtensible
    {
        private uint _proto_major_version;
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
        private FileTransferInfo _file_info;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"file_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public FileTransferInfo file_info
        {
            get { return _file_info; }
            set { _file_info = value; }
        }
        /// <summary>
        /// Optional varint under tag 4. The value 0 is still written, which is distinct from null,
        /// where the tag is omitted.
        /// </summary>
        private uint? _file_offset;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"file_offset", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? file_offset
        {
            get { return _file_offset; }
            set { _file_offset = value; }
        }
        /// <summary>
        /// Has no initializer, unlike chunk_size in FileUploadRequestT2H, so it starts null and is
        /// omitted unless set.
        /// </summary>
        private uint? _chunk_size;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"chunk_size", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? chunk_size
        {
            get { return _chunk_size; }
            set { _chunk_size = value; }
        }
        /// <summary>
        /// Readonly and getter-only, so protobuf-net adds decoded entries into this list instead of
        /// replacing it. Each element is written as its own tag-6 entry, in list order. An empty
        /// list writes nothing, and duplicate strings are kept.
        /// </summary>
        private readonly List<string> _presigned_urls = new List<string>();
        [global::ProtoBuf.ProtoMember(6, Name=@"presigned_urls", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<string> presigned_urls
        {
            get { return _presigned_urls; }
        }
  
        /// <summary>
        /// A long with TwosComplement is a plain varint: a negative value takes 10 bytes, while 100
        /// takes one. Null omits tag 7.
        /// </summary>
        private long? _expiration_ts;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"expiration_ts", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long? expiration_ts
        {
            get { return _expiration_ts; }
            set { _expiration_ts = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
