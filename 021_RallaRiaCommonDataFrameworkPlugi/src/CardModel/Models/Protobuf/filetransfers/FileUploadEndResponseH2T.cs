/*
 * Defines the reply that ends an upload. It has two required version numbers, the FileTransferInfo
 * of the file, a Status outcome and a URI string. The nested Status enum gives the outcome codes.
 * The status field starts at UNKNOWN, so a reply whose status was never set is told apart from
 * SUCCESS. Unrecognised tags are held in the extension store for round trips.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.filetransfers
{
    [global::ProtoBuf.ProtoContract(Name=@"FileUploadEndResponseH2T")]
    public class FileUploadEndResponseH2T : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Fields 1 and 2 are required and written even when 0, so every encoded reply carries both
        /// version numbers.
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
        /// <summary>
        /// An embedded message written length-prefixed under tag 3. Null omits it, while an empty
        /// instance still writes the tag with length 0.
        /// </summary>
        private FileTransferInfo _file_info;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"file_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public FileTransferInfo file_info
        {
            get { return _file_info; }
            set { _file_info = value; }
        }
        /// <summary>
        /// The wire values are the declared numbers, so renumbering a member changes what existing
        /// peers decode. 0 is UNKNOWN.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"Status")]
        public enum Status
        {
            
            [global::ProtoBuf.ProtoEnum(Name=@"UNKNOWN", Value=0)]
            UNKNOWN = 0,
            
            [global::ProtoBuf.ProtoEnum(Name=@"SUCCESS", Value=1)]
            SUCCESS = 1,
            
            [global::ProtoBuf.ProtoEnum(Name=@"CHECKSUM_ERROR", Value=2)]
            CHECKSUM_ERROR = 2,
            
            [global::ProtoBuf.ProtoEnum(Name=@"MISSING_CHUNK", Value=3)]
            MISSING_CHUNK = 3
        }

        /// <summary>
        /// Starts at UNKNOWN (0) rather than null, so a reply built without setting status still
        /// writes tag 4 with value 0. CHECKSUM_ERROR goes out as varint 2, and null is the only way
        /// to omit the field.
        /// </summary>
        private Status? _status = Status.UNKNOWN;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public Status? status
        {
            get { return _status; }
            set { _status = value; }
        }
        /// <summary>
        /// Optional string under tag 5; null omits it.
        /// </summary>
        private string _s3_file_uri;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"s3_file_uri", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string s3_file_uri
        {
            get { return _s3_file_uri; }
            set { _s3_file_uri = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
