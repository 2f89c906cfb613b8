/*
 * Defines the protobuf-net contracts for setting up data flows: ProtoInitDataFlow selects which
 * sessions and data a flow covers through boolean switches, a list of session GUIDs, optional
 * epoch and chunk searches and a position, while ProtoDataEpochFileRequest and
 * ProtoDataEpochFileResponse ask for and return epoch data as a byte payload with its compression
 * type and sequence range. ProtoEpochSetChunkSearch is defined here and nested into
 * ProtoInitDataFlow at field 9; ProtoDataEpochSearch, ProtoGPSPosition and ECompressionType come
 * from the common namespace. InitDataFlowsSchemaVersionDefaults carries preset major and minor
 * version numbers. Each class implements IExtensible so undeclared fields survive a read followed
 * by a write.
 */
using System.Collections.Generic;
using ProtoBuf;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.common;
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.initdataflows
{
    /// <summary>
    /// Chunk query for one session: a set of chunk sequence numbers plus an optional start/stop
    /// pair.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"ProtoEpochSetChunkSearch")]
    public class ProtoEpochSetChunkSearch : global::ProtoBuf.IExtensible
    {

        /// <summary>
        /// Readonly and created up front, so chunk_seq_num is never null and an empty search writes
        /// no field 2.
        /// </summary>
        private readonly global::System.Collections.Generic.List<uint> _chunk_seq_num = new global::System.Collections.Generic.List<uint>();
        private string _session_guid;
        private uint? _start_chunk_seq_num;
        private uint? _stop_chunk_seq_num;
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// Marked required, so protobuf-net treats this field as always present on the wire rather
        /// than only when set.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"session_guid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string session_guid
        {
            get { return _session_guid; }
            set { _session_guid = value; }
        }

        /// <summary>
        /// Packed: all sequence numbers go into one length-delimited block as back-to-back varints
        /// instead of one tagged entry per number; for example three values 1, 2, 3 take a tag, a
        /// length byte of 3 and three bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name = @"chunk_seq_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Options = global::ProtoBuf.MemberSerializationOptions.Packed)]
        public global::System.Collections.Generic.List<uint> chunk_seq_num
        {
            get { return _chunk_seq_num; }
        }

        /// <summary>
        /// Start and stop are separate nullable fields, so either bound can be sent alone; nothing
        /// here checks that start is not above stop.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"start_chunk_seq_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? start_chunk_seq_num
        {
            get { return _start_chunk_seq_num; }
            set { _start_chunk_seq_num = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"stop_chunk_seq_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? stop_chunk_seq_num
        {
            get { return _stop_chunk_seq_num; }
            set { _stop_chunk_seq_num = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Request that sets up a data flow; version is the only required field and everything else is
    /// optional.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"ProtoInitDataFlow")]
    public class ProtoInitDataFlow : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Readonly list of session GUID strings, never null; entries are appended rather than the
        /// list being replaced.
        /// </summary>
        private readonly global::System.Collections.Generic.List<string> _session_guid = new global::System.Collections.Generic.List<string>();
        /// <summary>
        /// A plain uint, not nullable, so it always holds a number, 0 until assigned, and as a
        /// required field that number is written even when it is 0.
        /// </summary>
        private uint _version;
        private bool? _current_session;
        private bool? _all_sessions;
        private bool? _session;
        private bool? _data_epoch_transmitted;
        private bool? _epoch_set_chunk;
        private ProtoDataEpochSearch _epochs;
        private ProtoEpochSetChunkSearch _chunks;
        private uint? _data_rate;
        private bool? _workList;
        private ProtoGPSPosition _position;
        private bool? _synched_sessions;
        private uint? _segment_size;
        private bool? _current_session_status;
        private uint? _proto_minor_version;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint version
        {
            get { return _version; }
            set { _version = value; }
        }

        /// <summary>
        /// The boolean switches are bool? so that false and not sent stay distinct: null writes
        /// nothing, while false is written as its own value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"current_session", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool? current_session
        {
            get { return _current_session; }
            set { _current_session = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"all_sessions", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool? all_sessions
        {
            get { return _all_sessions; }
            set { _all_sessions = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"session", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool? session
        {
            get { return _session; }
            set { _session = value; }
        }

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"data_epoch_transmitted", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool? data_epoch_transmitted
        {
            get { return _data_epoch_transmitted; }
            set { _data_epoch_transmitted = value; }
        }

        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"epoch_set_chunk", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool? epoch_set_chunk
        {
            get { return _epoch_set_chunk; }
            set { _epoch_set_chunk = value; }
        }

        /// <summary>
        /// Repeated string field with no setter; each GUID becomes its own tagged entry on the
        /// wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, Name = @"session_guid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<string> session_guid
        {
            get { return _session_guid; }
        }

        /// <summary>
        /// Optional nested searches: epochs uses the shared ProtoDataEpochSearch type, chunks the
        /// ProtoEpochSetChunkSearch above; a null reference leaves that field out.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"epochs", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ProtoDataEpochSearch epochs
        {
            get { return _epochs; }
            set { _epochs = value; }
        }

        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"chunks", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ProtoEpochSetChunkSearch chunks
        {
            get { return _chunks; }
            set { _chunks = value; }
        }

        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"data_rate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? data_rate
        {
            get { return _data_rate; }
            set { _data_rate = value; }
        }

        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"workList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool? workList
        {
            get { return _workList; }
            set { _workList = value; }
        }

        /// <summary>
        /// Optional ProtoGPSPosition sub-message, written only when not null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"position", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ProtoGPSPosition position
        {
            get { return _position; }
            set { _position = value; }
        }

        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"synched_sessions", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool? synched_sessions
        {
            get { return _synched_sessions; }
            set { _synched_sessions = value; }
        }

        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = @"segment_size", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? segment_size
        {
            get { return _segment_size; }
            set { _segment_size = value; }
        }

        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name = @"current_session_status", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool? current_session_status
        {
            get { return _current_session_status; }
            set { _current_session_status = value; }
        }

        /// <summary>
        /// Minor version rides as optional field 16 next to the required version at field 1.
        /// </summary>
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name = @"proto_minor_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? proto_minor_version
        {
            get { return _proto_minor_version; }
            set { _proto_minor_version = value; }
        }

        /// <summary>
        /// Unknown-field store for this message, created on demand by
        /// Extensible.GetExtensionObject.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Request for epoch data as a file; it reuses ProtoDataEpochSearch to pick the epochs.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"ProtoDataEpochFileRequest")]
    public class ProtoDataEpochFileRequest : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Signed int and required here, whereas the response carries its proto_major_version as an
        /// optional uint?.
        /// </summary>
        private int _proto_major_version;
        private ProtoDataEpochSearch _epochs;
        private bool? _compress_response;
        private uint? _proto_minor_version;
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// Required, so the value, 0 included, is always written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"proto_major_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int proto_major_version
        {
            get { return _proto_major_version; }
            set { _proto_major_version = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"epochs", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ProtoDataEpochSearch epochs
        {
            get { return _epochs; }
            set { _epochs = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"compress_response", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool? compress_response
        {
            get { return _compress_response; }
            set { _compress_response = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"proto_minor_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? proto_minor_version
        {
            get { return _proto_minor_version; }
            set { _proto_minor_version = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Response holding one block of epoch data for a session, with its epoch sequence range,
    /// sizes, compression type and versions.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"ProtoDataEpochFileResponse")]
    public class ProtoDataEpochFileResponse : global::ProtoBuf.IExtensible
    {
        private string _session_guid;
        private uint? _start_data_epoch_seq;
        private uint? _stop_data_epoch_seq;
        private int? _uncompressed_file_size_in_bytes;
        /// <summary>
        /// Starts at ECompressionType.CT_UNKNOWN instead of null, so a constructed response reports
        /// a compression type even if none is set.
        /// </summary>
        private ECompressionType? _compression_type = ECompressionType.CT_UNKNOWN;
        /// <summary>
        /// Raw payload bytes; when compressed, uncompressed_file_size_in_bytes and compression_type
        /// describe them, and a null array is not written.
        /// </summary>
        private byte[] _payload;
        private uint? _proto_major_version;
        private uint? _proto_minor_vesrion;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"session_guid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string session_guid
        {
            get { return _session_guid; }
            set { _session_guid = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"start_data_epoch_seq", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? start_data_epoch_seq
        {
            get { return _start_data_epoch_seq; }
            set { _start_data_epoch_seq = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"stop_data_epoch_seq", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? stop_data_epoch_seq
        {
            get { return _stop_data_epoch_seq; }
            set { _stop_data_epoch_seq = value; }
        }

        /// <summary>
        /// A signed int encoded as TwosComplement, so a negative value would be written as a full
        /// ten-byte varint.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"uncompressed_file_size_in_bytes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int? uncompressed_file_size_in_bytes
        {
            get { return _uncompressed_file_size_in_bytes; }
            set { _uncompressed_file_size_in_bytes = value; }
        }

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"compression_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ECompressionType? compression_type
        {
            get { return _compression_type; }
            set { _compression_type = value; }
        }

        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"payload", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] payload
        {
            get { return _payload; }
            set { _payload = value; }
        }

        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"proto_major_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? proto_major_version
        {
            get { return _proto_major_version; }
            set { _proto_major_version = value; }
        }

        /// <summary>
        /// The property and its wire name are both spelled proto_minor_vesrion, so the field keeps
        /// that name on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"proto_minor_vesrion", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? proto_minor_vesrion
        {
            get { return _proto_minor_vesrion; }
            set { _proto_minor_vesrion = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Holds version numbers that a freshly constructed instance already carries; both fields are
    /// nullable, so a caller can still clear them.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"InitDataFlowsSchemaVersionDefaults")]
    public class InitDataFlowsSchemaVersionDefaults : IExtensible
    {
        private uint? _proto_major_version = 5; // Default value for proto_major_version
        private uint? _proto_minor_version = 86; // Default value for proto_minor_version
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// Because the backing fields start non-null, these numbers are present in a new instance
        /// without any assignment.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"proto_major_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? proto_major_version
        {
            get { return _proto_major_version; }
            set { _proto_major_version = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"proto_minor_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? proto_minor_version
        {
            get { return _proto_minor_version; }
            set { _proto_minor_version = value; }
        }

        /// <summary>
        /// Same on-demand unknown-field store as the other messages in this file.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
