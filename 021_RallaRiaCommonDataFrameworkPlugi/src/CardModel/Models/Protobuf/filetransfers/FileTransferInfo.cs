/*
 * Describes one file in a transfer: its name, a token, a checksum and a size. The upload request,
 * the init response and the end response in this namespace each embed it as their field 3. Every
 * field is optional, so any subset of the four may be present, and unknown tags go to the
 * extension store.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.filetransfers
{
    [global::ProtoBuf.ProtoContract(Name=@"FileTransferInfo")]
    public class FileTransferInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Plain string under tag 1; a null name is omitted, not sent as empty.
        /// </summary>
        private string _file_name;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"file_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string file_name
        {
            get { return _file_name; }
            set { _file_name = value; }
        }
        private string _file_transfer_token;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"file_transfer_token", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string file_transfer_token
        {
            get { return _file_transfer_token; }
            set { _file_transfer_token = value; }
        }
        /// <summary>
        /// Kept as text, so the checksum passes through without being parsed or checked here.
        /// </summary>
        private string _file_checksum;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"file_checksum", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string file_checksum
        {
            get { return _file_checksum; }
            set { _file_checksum = value; }
        }
        /// <summary>
        /// A uint caps the size at 4294967295. As a plain varint, 300 takes two bytes and 100 takes
        /// one; null omits tag 4.
        /// </summary>
        private uint? _file_size;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"file_size", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? file_size
        {
            get { return _file_size; }
            set { _file_size = value; }
        }
        /// <summary>
        /// Keeps unrecognised tags so they survive a decode and re-encode.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
