/*
 * Holds a protobuf-net message of six optional fields: a string identifier, a connection flag and
 * two unsigned major/minor version pairs. The ProtoBuf serializer reads and writes them through
 * the attributes below. Every field is nullable, so null stands for a field that is absent on the
 * wire. Fields in incoming data that this contract does not name are kept in the extension object
 * and written out again on the next serialization.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.combineautounload {
    [global::ProtoBuf.ProtoContractAttribute(Name=@"Announcement")]
    public class Announcement : global::ProtoBuf.IExtensible
    {
        
        /// <summary>
        /// Tag 1 is written as a length-delimited UTF-8 string. A null string is not written at
        /// all, so a reader finds no field rather than an empty one.
        /// </summary>
        private string _ipm_id = null;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"ipm_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string ipm_id {
            get { return _ipm_id; }
            set { _ipm_id = value; }
        }
        
        /// <summary>
        /// bool? keeps three states. Null means not sent, while an explicit false is still encoded
        /// as varint 0 and so differs from absence.
        /// </summary>
        private bool? _connected = default(bool?);
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"connected", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool? connected {
            get { return _connected; }
            set { _connected = value; }
        }
        
        /// <summary>
        /// TwosComplement on a uint is a plain varint: a version of 3 takes one byte, and 300 takes
        /// two (0xAC 0x02). Tags 3 to 6 hold the two major/minor pairs, and changing any tag number
        /// breaks decoding of data already produced.
        /// </summary>
        private uint? _machine_sync_messages_major_version = default(uint?);
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"machine_sync_messages_major_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? machine_sync_messages_major_version {
            get { return _machine_sync_messages_major_version; }
            set { _machine_sync_messages_major_version = value; }
        }
        
        private uint? _machine_sync_messages_minor_version = default(uint?);
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"machine_sync_messages_minor_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? machine_sync_messages_minor_version {
            get { return _machine_sync_messages_minor_version; }
            set { _machine_sync_messages_minor_version = value; }
        }
        
        private uint? _combine_app_info_major_version = default(uint?);
        [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"combine_app_info_major_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? combine_app_info_major_version {
            get { return _combine_app_info_major_version; }
            set { _combine_app_info_major_version = value; }
        }
        
        private uint? _combine_app_info_minor_version = default(uint?);
        [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name=@"combine_app_info_minor_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? combine_app_info_minor_version {
            get { return _combine_app_info_minor_version; }
            set { _combine_app_info_minor_version = value; }
        }
        /// <summary>
        /// Storage for unknown fields, created lazily. The explicit interface method returns it,
        /// creating it only when createIfMissing is true and otherwise returning null while nothing
        /// has been stored.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
