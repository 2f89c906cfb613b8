/*
 * Defines the request that asks to begin an upload. It holds required version numbers, the file's
 * FileTransferInfo, a free-form debug string and a requested chunk size that starts at 1048576.
 * Like the other message types here, it only holds data; protobuf-net does all the encoding from
 * the attributes.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.filetransfers
{
    [global::ProtoBuf.ProtoContract(Name=@"FileUploadRequestT2H")]
    public class FileUploadRequestT2H : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Required, so it is written even when 0. The same holds for the minor version under tag
        /// 2.
        /// </summary>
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
        /// Optional text under tag 4; null omits it.
        /// </summary>
        private string _debug_string;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"debug_string", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string debug_string
        {
            get { return _debug_string; }
            set { _debug_string = value; }
        }
        /// <summary>
        /// Starts at 1048576 (1024 × 1024) and is nullable, so that value is written unless it is
        /// set to null. It takes a three-byte varint, because 1048576 needs 21 bits and each varint
        /// byte holds 7.
        /// </summary>
        private uint? _chunk_size = (uint?)1048576;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"chunk_size", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? chunk_size
        {
            get { return _chunk_size; }
            set { _chunk_size = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
