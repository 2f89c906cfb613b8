/*
 * Defines the envelope that protobuf-net reads and writes as one protobuf message. It is a flat
 * set of optional scalar, string and byte-array fields, each bound to a fixed wire tag from 1 to
 * 21, plus a nested enum naming the kinds of message a frame can carry. Every property is a plain
 * pass-through over its own private backing field, so the class holds no logic, checks no
 * combination of fields and does not decode the payload bytes. Only message_type and
 * compression_type start non-null, each at its unknown member. Fields the contract does not map
 * survive a read and re-write through the extension object at the end.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.frame
{
	/// <summary>
	/// The Name given here is the message name protobuf-net uses when describing the contract as a
	/// schema. It is not written to the wire, where only tag numbers and values travel, so renaming
	/// the class or this Name leaves encoded bytes unchanged.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"ProtoMessageFrame")]
	public class ProtoMessageFrame : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Nullable so that "not set" is distinct from zero. protobuf-net skips a null field when
		/// writing, and the field stays null after reading a message that lacks tag 1.
		/// </summary>
		private uint? _proto_major_version;
		/// <summary>
		/// TwosComplement on an unsigned field gives the ordinary protobuf varint, seven value bits
		/// per byte: 1 is one byte, while 300 needs two bytes, 0xAC 0x02. Tag 1 with the varint
		/// wire type packs into the single key byte (1 &lt;&lt; 3) | 0 = 0x08.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"proto_major_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint? proto_major_version
		{
			get { return _proto_major_version; }
			set { _proto_major_version = value; }
		}

        /// <summary>
        /// Starts at MT_UNKNOWN rather than null, so a frame built with new, or read from bytes
        /// that omit tag 2, reports MT_UNKNOWN. It only becomes null if a caller assigns null.
        /// </summary>
        private EMessageType? _message_type = EMessageType.MT_UNKNOWN;
        /// <summary>
        /// Every member pairs a ProtoEnum Value with the same C# value. The ProtoEnum Value is what
        /// crosses the wire, so editing it re-points an existing wire number to a different member,
        /// while editing only the C# number breaks the match between code and wire.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name = @"EMessageType")]
        public enum EMessageType
        {

            /// <summary>
            /// Zero is the value message_type starts with and the only member that fits in one
            /// varint byte. Every other member is above 127 and takes two bytes.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name = @"MT_UNKNOWN", Value = 0)]
            MT_UNKNOWN = 0,
            /// <summary>
            /// Lowest named kind after MT_UNKNOWN; values 1 to 289 have no member.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name = @"MT_SESSION_CONTEXT", Value = 290)]
            MT_SESSION_CONTEXT = 290,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_SESSION_CONTEXT_ACK", Value = 291)]
            MT_SESSION_CONTEXT_ACK = 291,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_EPOCH_SET_CHUNK", Value = 292)]
            MT_EPOCH_SET_CHUNK = 292,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_EPOCH_SET_CHUNK_ACK", Value = 293)]
            MT_EPOCH_SET_CHUNK_ACK = 293,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_DATA_EPOCH_TRANSMITTED", Value = 294)]
            MT_DATA_EPOCH_TRANSMITTED = 294,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_INIT_DATA_FLOWS", Value = 295)]
            MT_INIT_DATA_FLOWS = 295,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_SESSIONS_AVAILABLE", Value = 296)]
            MT_SESSIONS_AVAILABLE = 296,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_HEARTBEAT", Value = 297)]
            MT_HEARTBEAT = 297,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_EPOCH_SET_CHUNK_LIST", Value = 298)]
            MT_EPOCH_SET_CHUNK_LIST = 298,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_SESSION_START_RESPONSE", Value = 299)]
            MT_SESSION_START_RESPONSE = 299,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_ICA_PRIORITIES_REQUEST", Value = 300)]
            MT_ICA_PRIORITIES_REQUEST = 300,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_ICA_COMBINE_STATUS", Value = 301)]
            MT_ICA_COMBINE_STATUS = 301,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_ICA_PRIORITIES", Value = 302)]
            MT_ICA_PRIORITIES = 302,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_ICA_ISSUES", Value = 303)]
            MT_ICA_ISSUES = 303,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_ICA_ABORT", Value = 304)]
            MT_ICA_ABORT = 304,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_ICA_RECOMMENDATION_REQUEST", Value = 305)]
            MT_ICA_RECOMMENDATION_REQUEST = 305,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_ICA_RECOMMENDATION", Value = 306)]
            MT_ICA_RECOMMENDATION = 306,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_ICA_RECOMMENDATION_SELECTION", Value = 307)]
            MT_ICA_RECOMMENDATION_SELECTION = 307,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_ICA_CURRENT_RECOMMENDATION_REQUEST", Value = 308)]
            MT_ICA_CURRENT_RECOMMENDATION_REQUEST = 308,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_ICA_ISSUE_LIST_REQUEST", Value = 309)]
            MT_ICA_ISSUE_LIST_REQUEST = 309,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_ICA_CURRENT_ISSUES_FEEDBACK", Value = 310)]
            MT_ICA_CURRENT_ISSUES_FEEDBACK = 310,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_ICA_NEW_ISSUES_FEEDBACK", Value = 311)]
            MT_ICA_NEW_ISSUES_FEEDBACK = 311,
            /// <summary>
            /// Values 312 to 320 are skipped between the previous member and this one, so no member
            /// is named for them.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name = @"MT_SUBSCRIPTION_STATUS", Value = 321)]
            MT_SUBSCRIPTION_STATUS = 321,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_SUBSCRIPTION_STATUS_REQUEST", Value = 322)]
            MT_SUBSCRIPTION_STATUS_REQUEST = 322,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_SUBSCRIPTION", Value = 323)]
            MT_SUBSCRIPTION = 323,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_ACTIVATION_STATUS", Value = 324)]
            MT_ACTIVATION_STATUS = 324,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_SERIAL_NUMBER", Value = 325)]
            MT_SERIAL_NUMBER = 325,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_SERIAL_NUMBER_REQUEST", Value = 326)]
            MT_SERIAL_NUMBER_REQUEST = 326,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_MACHINE_PERF_CONTROL", Value = 327)]
            MT_MACHINE_PERF_CONTROL = 327,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_UOM_SYNC", Value = 328)]
            MT_UOM_SYNC = 328,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_SYSTEM_COMPATIBILITY_INFO", Value = 329)]
            MT_SYSTEM_COMPATIBILITY_INFO = 329,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_EPOCH_SET", Value = 330)]
            MT_EPOCH_SET = 330,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_ENTITIES", Value = 331)]
            MT_ENTITIES = 331,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_ENTITIES_ACK", Value = 332)]
            MT_ENTITIES_ACK = 332,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_ENTITIES_REQUEST", Value = 333)]
            MT_ENTITIES_REQUEST = 333,
            /// <summary>
            /// Value 334 has no member, so numbering resumes here at 335.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name = @"MT_FIND_MACHINES_SESSIONS", Value = 335)]
            MT_FIND_MACHINES_SESSIONS = 335,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_MACHINES_SESSIONS", Value = 336)]
            MT_MACHINES_SESSIONS = 336,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_WORK_TEAM_INFO_SYNC_REQUEST", Value = 337)]
            MT_WORK_TEAM_INFO_SYNC_REQUEST = 337,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_WORK_TEAM_INFO", Value = 338)]
            MT_WORK_TEAM_INFO = 338,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_WORK_TEAM_SEARCH_RESULTS", Value = 339)]
            MT_WORK_TEAM_SEARCH_RESULTS = 339,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_WORK_TEAM_JOIN_REQUEST", Value = 340)]
            MT_WORK_TEAM_JOIN_REQUEST = 340,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_TS_CHUNK_SET", Value = 341)]
            MT_TS_CHUNK_SET = 341,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_TS_CHUNK_SET_ACK", Value = 342)]
            MT_TS_CHUNK_SET_ACK = 342,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_TS_DATA_SESSION_VERIFY_REQUEST", Value = 343)]
            MT_TS_DATA_SESSION_VERIFY_REQUEST = 343,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_TS_DATA_SESSION_VERIFY_RESPONSE", Value = 344)]
            MT_TS_DATA_SESSION_VERIFY_RESPONSE = 344,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_HEARTBEAT_GEN4", Value = 345)]
            MT_HEARTBEAT_GEN4 = 345,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_CHUNK_REQ_MULTIRANGE", Value = 346)]
            MT_CHUNK_REQ_MULTIRANGE = 346,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_CHUNK_REQ_END_OF_RESPONSE", Value = 347)]
            MT_CHUNK_REQ_END_OF_RESPONSE = 347,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_SESSION_CONTEXT_REQ", Value = 348)]
            MT_SESSION_CONTEXT_REQ = 348,
            /// <summary>
            /// Values 349 and 350 have no member.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name = @"MT_PING", Value = 351)]
            MT_PING = 351,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_PING_RESPONSE", Value = 352)]
            MT_PING_RESPONSE = 352,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_EQUIPMENT_ASSOCIATION_REQUEST", Value = 353)]
            MT_EQUIPMENT_ASSOCIATION_REQUEST = 353,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_EQUIPMENT_ASSOCIATION", Value = 354)]
            MT_EQUIPMENT_ASSOCIATION = 354,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_SET_POINT_REQUEST", Value = 355)]
            MT_SET_POINT_REQUEST = 355,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_SET_POINT", Value = 356)]
            MT_SET_POINT = 356,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_SET_POINT_ADJ_ACK", Value = 357)]
            MT_SET_POINT_ADJ_ACK = 357,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_SET_POINT_ADJ", Value = 358)]
            MT_SET_POINT_ADJ = 358,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_SUBSCRIPTION_STATUS_CHANGED", Value = 359)]
            MT_SUBSCRIPTION_STATUS_CHANGED = 359,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_DATA_EPOCH_ACK", Value = 360)]
            MT_DATA_EPOCH_ACK = 360,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_DATA_EPOCH", Value = 361)]
            MT_DATA_EPOCH = 361,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_LIVE_SESSION_STATUS", Value = 362)]
            MT_LIVE_SESSION_STATUS = 362,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_DATA_EPOCH_FILE_REQUEST", Value = 363)]
            MT_DATA_EPOCH_FILE_REQUEST = 363,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_DATA_EPOCH_FILE_RESPONSE", Value = 364)]
            MT_DATA_EPOCH_FILE_RESPONSE = 364,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_WORK_TEAM_JOIN_RESPONSE", Value = 365)]
            MT_WORK_TEAM_JOIN_RESPONSE = 365,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_DISPLAY_SYNC_STATUS", Value = 366)]
            MT_DISPLAY_SYNC_STATUS = 366,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_MJD_WORK_REFRESH_REQUEST", Value = 367)]
            MT_MJD_WORK_REFRESH_REQUEST = 367,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_WORK_TEAM_INFO_SYNC_RESPONSE", Value = 368)]
            MT_WORK_TEAM_INFO_SYNC_RESPONSE = 368,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_MJD_WORK_REFRESH_RESPONSE", Value = 369)]
            MT_MJD_WORK_REFRESH_RESPONSE = 369,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_SESSION_STATUS_GEN4", Value = 370)]
            MT_SESSION_STATUS_GEN4 = 370,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_ENTITY_CHILDREN_UPDATE", Value = 371)]
            MT_ENTITY_CHILDREN_UPDATE = 371,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_ENTITY_CHILDREN_UPDATE_RESPONSE", Value = 372)]
            MT_ENTITY_CHILDREN_UPDATE_RESPONSE = 372,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_CH_SYSTEM_COMPATIBILITY", Value = 373)]
            MT_CH_SYSTEM_COMPATIBILITY = 373,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_CH_DATA_SYNC_STATE", Value = 374)]
            MT_CH_DATA_SYNC_STATE = 374,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_CH_ADJUSTMENT_STATUS", Value = 375)]
            MT_CH_ADJUSTMENT_STATUS = 375,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_GEN4_ANALYTICS_DATA", Value = 376)]
            MT_GEN4_ANALYTICS_DATA = 376,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_CH_ADJUSTMENT_STATUS_REQUEST", Value = 377)]
            MT_CH_ADJUSTMENT_STATUS_REQUEST = 377,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_DEVICE_REGISTRATION_REQUEST", Value = 378)]
            MT_DEVICE_REGISTRATION_REQUEST = 378,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_DEVICE_REGISTRATION_RESPONSE", Value = 379)]
            MT_DEVICE_REGISTRATION_RESPONSE = 379,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_DEVICE_TOKEN_REQUEST", Value = 380)]
            MT_DEVICE_TOKEN_REQUEST = 380,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_DEVICE_TOKEN_RESPONSE", Value = 381)]
            MT_DEVICE_TOKEN_RESPONSE = 381,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_DEVICE_LIFECYCLE_EVENT_ONLINE", Value = 382)]
            MT_DEVICE_LIFECYCLE_EVENT_ONLINE = 382,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_DEVICE_LIFECYCLE_EVENT_OFFLINE", Value = 383)]
            MT_DEVICE_LIFECYCLE_EVENT_OFFLINE = 383,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_FILE_UPLOAD_REQUEST_T2H", Value = 384)]
            MT_FILE_UPLOAD_REQUEST_T2H = 384,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_FILE_UPLOAD_INIT_RESPONSE_H2T", Value = 385)]
            MT_FILE_UPLOAD_INIT_RESPONSE_H2T = 385,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_FILE_UPLOAD_END_RESPONSE_H2T", Value = 386)]
            MT_FILE_UPLOAD_END_RESPONSE_H2T = 386,
            /// <summary>
            /// Values 387 through 395 have no member.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name = @"MT_SETTINGS_CONFIG_SYNC", Value = 396)]
            MT_SETTINGS_CONFIG_SYNC = 396,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_DEVICE_ORG_REQUEST", Value = 397)]
            MT_DEVICE_ORG_REQUEST = 397,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_DEVICE_ORG_RESPONSE", Value = 398)]
            MT_DEVICE_ORG_RESPONSE = 398,
            /// <summary>
            /// Value 399 has no member.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name = @"MT_MTG_TSMD_SESSION_CONTEXT", Value = 400)]
            MT_MTG_TSMD_SESSION_CONTEXT = 400,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_MTG_TSMD_SESSION_CONTEXT_ACK", Value = 401)]
            MT_MTG_TSMD_SESSION_CONTEXT_ACK = 401,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_MTG_TSMD_TS_CHUNK", Value = 402)]
            MT_MTG_TSMD_TS_CHUNK = 402,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_MTG_TSMD_TS_CHUNK_SET_ACK", Value = 403)]
            MT_MTG_TSMD_TS_CHUNK_SET_ACK = 403,
            /// <summary>
            /// Values 404 and 405 have no member; numbering continues at 406 and runs up to 428.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name = @"MT_MTG_TSMD_TS_CHUNK_SET", Value = 406)]
            MT_MTG_TSMD_TS_CHUNK_SET = 406,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_SNAPSHOTV2_STATUS", Value = 407)]
            MT_SNAPSHOTV2_STATUS = 407,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_SNAPSHOTV2_DATA", Value = 408)]
            MT_SNAPSHOTV2_DATA = 408,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_SNAPSHOTV2_CONFIG", Value = 409)]
            MT_SNAPSHOTV2_CONFIG = 409,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_SNAPSHOTV2_LEASE_REQ", Value = 410)]
            MT_SNAPSHOTV2_LEASE_REQ = 410,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_SNAPSHOTV2_STATUS_REQ", Value = 411)]
            MT_SNAPSHOTV2_STATUS_REQ = 411,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_IMAGE_SET_UPLOAD", Value = 412)]
            MT_IMAGE_SET_UPLOAD = 412,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_ACCESS_TOKEN_REQUEST", Value = 413)]
            MT_ACCESS_TOKEN_REQUEST = 413,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_ACCESS_TOKEN_RESPONSE", Value = 414)]
            MT_ACCESS_TOKEN_RESPONSE = 414,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_MOBILE_RUNOFF_DATA", Value = 415)]
            MT_MOBILE_RUNOFF_DATA = 415,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_ROBOTICS_WORKBENCH_LOG", Value = 416)]
            MT_ROBOTICS_WORKBENCH_LOG = 416,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_IPM_DEBUG_FILES", Value = 417)]
            MT_IPM_DEBUG_FILES = 417,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_IPM_ENGINEERING_METRICS_EVENT", Value = 418)]
            MT_IPM_ENGINEERING_METRICS_EVENT = 418,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_VPU_ULTRA_SPARSE_LOG", Value = 419)]
            MT_VPU_ULTRA_SPARSE_LOG = 419,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_WORK_PLAN_STATUS_UPDATES", Value = 420)]
            MT_WORK_PLAN_STATUS_UPDATES = 420,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_REQUEST_WORK_PLAN_STATUS_UPDATES", Value = 421)]
            MT_REQUEST_WORK_PLAN_STATUS_UPDATES = 421,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_IPM_LOG_POLL_REQUEST", Value = 422)]
            MT_IPM_LOG_POLL_REQUEST = 422,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_IOT_DATA_SYNC_AUTH_REQUEST", Value = 423)]
            MT_IOT_DATA_SYNC_AUTH_REQUEST = 423,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_IOT_DATA_SYNC_AUTH_RESPONSE", Value = 424)]
            MT_IOT_DATA_SYNC_AUTH_RESPONSE = 424,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_CVML_FILE_DOWNLOAD_H2M", Value = 425)]
            MT_CVML_FILE_DOWNLOAD_H2M = 425,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_CVML_FILE_DOWNLOAD_STATUS_M2H", Value = 426)]
            MT_CVML_FILE_DOWNLOAD_STATUS_M2H = 426,
            [global::ProtoBuf.ProtoEnum(Name = @"MT_CVML_DIAGNOSTICS_SCRIPT_H2M", Value = 427)]
            MT_CVML_DIAGNOSTICS_SCRIPT_H2M = 427,
            /// <summary>
            /// Last and highest member. A new kind needs a number not used above, with a matching
            /// ProtoEnum attribute, because reusing a listed number would make two kinds share one
            /// wire value.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name = @"MT_CVML_DIAGNOSTICS_SCRIPT_STATUS_M2H", Value = 428)]
            MT_CVML_DIAGNOSTICS_SCRIPT_STATUS_M2H = 428
        }

		/// <summary>
		/// Tag 2 carries the frame's kind as a varint of the enum's wire value. For example,
		/// MT_HEARTBEAT travels as 297, giving the bytes 0x10 0xA9 0x02: key byte (2 &lt;&lt; 3) |
		/// 0 = 0x10, then the low seven bits with the continuation bit, then 297 &gt;&gt; 7 = 2.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"message_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public EMessageType? message_type
		{
			get { return _message_type; }
			set { _message_type = value; }
		}

        private string _session_guid;
        /// <summary>
        /// DataFormat.Default on a string writes a length-prefixed UTF-8 field, and null omits it.
        /// The class keeps whatever text is set and does not check that it parses as a GUID.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"session_guid", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string session_guid
		{
			get { return _session_guid; }
			set { _session_guid = value; }
		}

        /// <summary>
        /// Major and minor payload versions sit at tags 4 and 20. They are read and written
        /// independently, and neither is compared with the other here.
        /// </summary>
        private uint? _payload_major_version;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"payload_major_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint? payload_major_version
		{
			get { return _payload_major_version; }
			set { _payload_major_version = value; }
		}

        /// <summary>
        /// Opaque body bytes under tag 5, written length-prefixed; this class never decompresses,
        /// parses or copies them. The getter hands back the same array reference that was set, so
        /// changing its contents after assignment changes what the frame will serialize.
        /// </summary>
        private byte[] _payload;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"payload", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public byte[] payload
		{
			get { return _payload; }
			set { _payload = value; }
		}

        /// <summary>
        /// Like message_type, this starts at its CT_UNKNOWN member instead of null. A frame that
        /// never sets it, or reads none from tag 6, reports CT_UNKNOWN.
        /// </summary>
        private common.ECompressionType? _compression_type = common.ECompressionType.CT_UNKNOWN;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"compression_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public common.ECompressionType? compression_type
		{
			get { return _compression_type; }
			set { _compression_type = value; }
		}

        /// <summary>
        /// Unlike compression_type, the routing value has no initializer, so it stays null until
        /// set or read from tag 7.
        /// </summary>
        private common.EMessageRouting? _message_route;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"message_route", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public common.EMessageRouting? message_route
		{
			get { return _message_route; }
			set { _message_route = value; }
		}

        /// <summary>
        /// Plain uint at tag 8. Nothing here relates it to segment_sequence or bounds it beyond the
        /// 0 to 4294967295 range of uint.
        /// </summary>
        private uint? _data_epoch_chunk_seq_num;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"data_epoch_chunk_seq_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint? data_epoch_chunk_seq_num
		{
			get { return _data_epoch_chunk_seq_num; }
			set { _data_epoch_chunk_seq_num = value; }
		}

        /// <summary>
        /// A bool is written as a one-byte varint, 0 or 1. Null leaves tag 9 out, which a reader
        /// sees as null rather than false.
        /// </summary>
        private bool? _ack_needed;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"ack_needed", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool? ack_needed
		{
			get { return _ack_needed; }
			set { _ack_needed = value; }
		}

        /// <summary>
        /// Reuses EMessageType but, unlike message_type, has no starting value. A frame read
        /// without tag 10 therefore gives null here, not MT_UNKNOWN.
        /// </summary>
        private EMessageType? _ack_msg_type;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"ack_msg_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public EMessageType? ack_msg_type
		{
			get { return _ack_msg_type; }
			set { _ack_msg_type = value; }
		}

        /// <summary>
        /// Second opaque byte block, at tag 11. The same reference rules as payload apply, and this
        /// class does not check it against ack_needed or ack_msg_type.
        /// </summary>
        private byte[] _ack_response_block;
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"ack_response_block", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public byte[] ack_response_block
		{
			get { return _ack_response_block; }
			set { _ack_response_block = value; }
		}

        /// <summary>
        /// Free text at tag 12, stored as given; no length limit is applied here.
        /// </summary>
        private string _debug_string;
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"debug_string", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string debug_string
		{
			get { return _debug_string; }
			set { _debug_string = value; }
		}

        /// <summary>
        /// String at tag 13, neither produced nor validated by this class.
        /// </summary>
        private string _correlation_id;
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"correlation_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string correlation_id
		{
			get { return _correlation_id; }
			set { _correlation_id = value; }
		}

        /// <summary>
        /// Nothing here checks last_segment against segment_sequence; any combination is accepted,
        /// including both null.
        /// </summary>
        private bool? _last_segment;
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = @"last_segment", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool? last_segment
		{
			get { return _last_segment; }
			set { _last_segment = value; }
		}

        /// <summary>
        /// Tag 15 is the last tag whose key fits in one byte: (15 &lt;&lt; 3) | 0 = 120, which is
        /// below 128.
        /// </summary>
        private uint? _segment_sequence;
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name = @"segment_sequence", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint? segment_sequence
		{
			get { return _segment_sequence; }
			set { _segment_sequence = value; }
		}

        /// <summary>
        /// First field with a two-byte key. Tag 16 with the length-delimited wire type gives (16
        /// &lt;&lt; 3) | 2 = 130, encoded as 0x82 0x01, and the same extra key byte applies to
        /// every tag through 21.
        /// </summary>
        private string _source_serial_number;
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name = @"source_serial_number", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string source_serial_number
		{
			get { return _source_serial_number; }
			set { _source_serial_number = value; }
		}

        /// <summary>
        /// Stored as given at tag 17; its format is not checked.
        /// </summary>
        private string _trace_guid;
        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name = @"trace_guid", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string trace_guid
		{
			get { return _trace_guid; }
			set { _trace_guid = value; }
		}

        /// <summary>
        /// A signed 64-bit value with TwosComplement is a plain protobuf int64 varint, not zigzag.
        /// So 1000 takes two bytes, but any negative value, even -1, takes the full ten bytes
        /// because it is carried as a 64-bit unsigned number.
        /// </summary>
        private long? _trace_timestamp;
        [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name = @"trace_timestamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long? trace_timestamp
		{
			get { return _trace_timestamp; }
			set { _trace_timestamp = value; }
		}

        /// <summary>
        /// Minor protocol version at tag 19 pairs with proto_major_version at tag 1. The two are
        /// independent fields, and either may be null while the other is set.
        /// </summary>
        private uint? _proto_minor_version;
        [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name = @"proto_minor_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint? proto_minor_version
		{
			get { return _proto_minor_version; }
			set { _proto_minor_version = value; }
		}

        /// <summary>
        /// Same shape and encoding as payload_major_version, at tag 20.
        /// </summary>
        private uint? _payload_minor_version;
        [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name = @"payload_minor_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint? payload_minor_version
		{
			get { return _payload_minor_version; }
			set { _payload_minor_version = value; }
		}

        /// <summary>
        /// Stored as a plain string at tag 21; this class does not parse it as a URL or fetch
        /// anything from it.
        /// </summary>
        private string _data_object_url;
        [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name = @"data_object_url", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string data_object_url
		{
			get { return _data_object_url; }
			set { _data_object_url = value; }
		}
		/// <summary>
		/// Lazily created by the method below. It holds field data the contract does not map, so a
		/// frame read from bytes carrying tags other than 1 to 21 keeps those fields and writes
		/// them back out when re-serialized.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Explicit interface implementation, so it is reachable only through an IExtensible
		/// reference. It delegates to Extensible.GetExtensionObject, which allocates the store into
		/// extensionObject through the ref parameter on first use when createIfMissing is true;
		/// otherwise it returns whatever is already there.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
