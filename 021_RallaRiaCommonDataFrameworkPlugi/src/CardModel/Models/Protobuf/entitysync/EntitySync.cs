/*
 * Declares the protobuf-net messages for an entity synchronisation exchange. The client pulls
 * per-entity-type results inside a pull response, pushes change sets and gets back per-type push
 * result sets, and receives change notices, sync-complete marks and a sync configuration or its
 * error form. Most messages key their payload by Entity.EntityType from the masterdata namespace,
 * which is encoded as the enum's varint number. Status values are enums nested inside the message
 * that uses them, and every enum starts at 0 for an unknown state. Fields are nullable or
 * getter-only lists, so an absent field decodes as null or as an empty list. Each class also keeps
 * unrecognised fields in an extension object.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata;
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.entitysync
{
    /// <summary>
    /// Pairs an entity type with a hash string. Either field may be absent, since both are nullable
    /// and omitted when null.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"ProtoEntityTypeHash")]
    public class ProtoEntityTypeHash : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The enum is written as a varint of its numeric value under tag 1. A null value is left
        /// out of the message entirely.
        /// </summary>
        private Entity.EntityType? _entity_type;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"entity_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public Entity.EntityType? entity_type
        {
            get { return _entity_type; }
            set { _entity_type = value; }
        }

        private string _display_latest_hash;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"display_latest_hash", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string display_latest_hash
        {
            get { return _display_latest_hash; }
            set { _display_latest_hash = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Holds the outcome of a pull for one entity type: a status, the entity changes and a flag for
    /// a partial response.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"ProtoPullResult")]
    public class ProtoPullResult : global::ProtoBuf.IExtensible
    {
        private Entity.EntityType? _entity_type;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"entity_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public Entity.EntityType? entity_type
        {
            get { return _entity_type; }
            set { _entity_type = value; }
        }

        /// <summary>
        /// Refers to the PullResultStatus enum nested in this class, so it is distinct from the
        /// other status enums in this namespace.
        /// </summary>
        private PullResultStatus? _pull_result_status;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"pull_result_status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public PullResultStatus? pull_result_status
        {
            get { return _pull_result_status; }
            set { _pull_result_status = value; }
        }

        /// <summary>
        /// Decoding appends each change to this list as a length-delimited sub-message in wire
        /// order. A result with no changes leaves it empty, not null.
        /// </summary>
        private readonly List<ProtoEntityChange> _entity_changes = new List<ProtoEntityChange>();
        [global::ProtoBuf.ProtoMember(3, Name=@"entity_changes", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ProtoEntityChange> entity_changes
        {
            get { return _entity_changes; }
        }
        /// <summary>
        /// Being nullable gives three states: null (omitted), false (written as varint 0) and true.
        /// Readers that test only for true treat absent and false alike.
        /// </summary>
        private bool? _is_partial_response;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"is_partial_response", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool? is_partial_response
        {
            get { return _is_partial_response; }
            set { _is_partial_response = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        /// <summary>
        /// Nested, so outside code names it ProtoPullResult.PullResultStatus. PRS_UNKNOWN is 0, the
        /// value a plain enum takes by default, while the nullable property stays null when no
        /// value was set.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"PullResultStatus")]
        public enum PullResultStatus
        {
            
            [global::ProtoBuf.ProtoEnum(Name=@"PRS_UNKNOWN", Value=0)]
            PRS_UNKNOWN = 0,
            
            [global::ProtoBuf.ProtoEnum(Name=@"PRS_SYNCED", Value=1)]
            PRS_SYNCED = 1,
            
            [global::ProtoBuf.ProtoEnum(Name=@"PRS_SEND_MANIFEST", Value=2)]
            PRS_SEND_MANIFEST = 2,
            
            [global::ProtoBuf.ProtoEnum(Name=@"PRS_APPLY_CHANGES", Value=3)]
            PRS_APPLY_CHANGES = 3
        }
    }

    /// <summary>
    /// Wraps one overall status with repeated per-type results and pagination entries. The two
    /// lists are independent and are not kept the same length by this class.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"ProtoPullResponse")]
    public class ProtoPullResponse : global::ProtoBuf.IExtensible
    {
        private PullStatus? _pull_status;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"pull_status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public PullStatus? pull_status
        {
            get { return _pull_status; }
            set { _pull_status = value; }
        }

        private readonly List<ProtoPullResult> _pull_results = new List<ProtoPullResult>();
        [global::ProtoBuf.ProtoMember(2, Name=@"pull_results", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ProtoPullResult> pull_results
        {
            get { return _pull_results; }
        }

        /// <summary>
        /// Each entry is a length-delimited ProtoPaginationStatus under tag 3. The list is readonly
        /// with a getter, so decoding fills the existing instance.
        /// </summary>
        private readonly List<ProtoPaginationStatus> _pagination_status = new List<ProtoPaginationStatus>();
        [global::ProtoBuf.ProtoMember(3, Name=@"pagination_status", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ProtoPaginationStatus> pagination_status
        {
            get { return _pagination_status; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        /// <summary>
        /// Reuses the names and numbers 0 to 2 of ProtoPushResult.PushStatus, but it is a separate
        /// nested type with no PS_OVERRIDE member. Converting between the two needs an explicit
        /// cast or mapping.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"PullStatus")]
        public enum PullStatus
        {
            
            [global::ProtoBuf.ProtoEnum(Name=@"PS_UNKNOWN", Value=0)]
            PS_UNKNOWN = 0,
            
            [global::ProtoBuf.ProtoEnum(Name=@"PS_PROCESSED", Value=1)]
            PS_PROCESSED = 1,
            
            [global::ProtoBuf.ProtoEnum(Name=@"PS_RETRY_LATER", Value=2)]
            PS_RETRY_LATER = 2
        }
    }

    /// <summary>
    /// Carries only a repeated list of change sets under tag 1. An empty push encodes as zero
    /// bytes.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"ProtoPush")]
    public class ProtoPush : global::ProtoBuf.IExtensible
    {
        private readonly List<ProtoEntityChangeSet> _entity_change_sets = new List<ProtoEntityChangeSet>();
        [global::ProtoBuf.ProtoMember(1, Name=@"entity_change_sets", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ProtoEntityChangeSet> entity_change_sets
        {
            get { return _entity_change_sets; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Returns the push outcomes grouped into result sets under tag 1. This class does not link
    /// them back to the pushed change sets.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"ProtoPushResponse")]
    public class ProtoPushResponse : global::ProtoBuf.IExtensible
    {
        private readonly List<ProtoPushResultSet> _push_result_sets = new List<ProtoPushResultSet>();
        [global::ProtoBuf.ProtoMember(1, Name=@"push_result_sets", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ProtoPushResultSet> push_result_sets
        {
            get { return _push_result_sets; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Groups push results under one entity type. The type field is optional, so a set may arrive
    /// with no type.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"ProtoPushResultSet")]
    public class ProtoPushResultSet : global::ProtoBuf.IExtensible
    {
        private Entity.EntityType? _entity_type;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"entity_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public Entity.EntityType? entity_type
        {
            get { return _entity_type; }
            set { _entity_type = value; }
        }

        private readonly List<ProtoPushResult> _push_results = new List<ProtoPushResult>();
        [global::ProtoBuf.ProtoMember(2, Name=@"push_results", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ProtoPushResult> push_results
        {
            get { return _push_results; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Reports the result for one pushed entity: a status, an identifier, a modification time, an
    /// optional host-side change and a retry interval.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"ProtoPushResult")]
    public class ProtoPushResult : global::ProtoBuf.IExtensible
    {
        private PushStatus? _push_status;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"push_status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public PushStatus? push_status
        {
            get { return _push_status; }
            set { _push_status = value; }
        }

        private string _erid;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"erid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string erid
        {
            get { return _erid; }
            set { _erid = value; }
        }

        /// <summary>
        /// ulong written as a plain varint. For example, 1000 under tag 3 encodes as 0x18 0xE8
        /// 0x07. The unit is not fixed by this class.
        /// </summary>
        private ulong? _last_modified_time;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"last_modified_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong? last_modified_time
        {
            get { return _last_modified_time; }
            set { _last_modified_time = value; }
        }

        /// <summary>
        /// A single embedded message, not a list. When null it is omitted, and a reader sees null
        /// again after decoding.
        /// </summary>
        private ProtoEntityChange _host_entity_change;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"host_entity_change", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ProtoEntityChange host_entity_change
        {
            get { return _host_entity_change; }
            set { _host_entity_change = value; }
        }

        /// <summary>
        /// Declared ulong here, but uint in the sync config messages. Both encode as the same
        /// unsigned varint on the wire.
        /// </summary>
        private ulong? _retry_interval_seconds;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"retry_interval_seconds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong? retry_interval_seconds
        {
            get { return _retry_interval_seconds; }
            set { _retry_interval_seconds = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        /// <summary>
        /// Nested in ProtoPushResult. It extends the values of ProtoPullResponse.PullStatus with
        /// PS_OVERRIDE = 3.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"PushStatus")]
        public enum PushStatus
        {
            
            [global::ProtoBuf.ProtoEnum(Name=@"PS_UNKNOWN", Value=0)]
            PS_UNKNOWN = 0,
            
            [global::ProtoBuf.ProtoEnum(Name=@"PS_PROCESSED", Value=1)]
            PS_PROCESSED = 1,
            
            [global::ProtoBuf.ProtoEnum(Name=@"PS_RETRY_LATER", Value=2)]
            PS_RETRY_LATER = 2,
            
            [global::ProtoBuf.ProtoEnum(Name=@"PS_OVERRIDE", Value=3)]
            PS_OVERRIDE = 3
        }
    }

    /// <summary>
    /// A notice naming just one entity type. It has no payload beyond the optional type under tag
    /// 1.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"ProtoChangesOccurred")]
    public class ProtoChangesOccurred : global::ProtoBuf.IExtensible
    {
        private Entity.EntityType? _entity_type;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"entity_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public Entity.EntityType? entity_type
        {
            get { return _entity_type; }
            set { _entity_type = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Carries one optional timestamp. An unset value is omitted and decodes as null, which readers
    /// can tell apart from 0.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"ProtoSyncComplete")]
    public class ProtoSyncComplete : global::ProtoBuf.IExtensible
    {
        private ulong? _last_sync_time;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"last_sync_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong? last_sync_time
        {
            get { return _last_sync_time; }
            set { _last_sync_time = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Sends an optional enrolment flag and its modification time. Each can be present without the
    /// other.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"ProtoSyncConfigRequest")]
    public class ProtoSyncConfigRequest : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Nullable, so absent, false and true are three distinct states on decode.
        /// </summary>
        private bool? _enrolled;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"enrolled", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool? enrolled
        {
            get { return _enrolled; }
            set { _enrolled = value; }
        }

        private ulong? _enrolled_last_modified_time;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"enrolled_last_modified_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong? enrolled_last_modified_time
        {
            get { return _enrolled_last_modified_time; }
            set { _enrolled_last_modified_time = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// host_entity_types is declared first but carries tag 4. The tag number, not the position in
    /// the class, identifies each field on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"ProtoSyncConfigResponse")]
    public class ProtoSyncConfigResponse : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// A repeated enum list that is not packed, so each type is written as its own tag 4
        /// varint. Decoding appends to this list.
        /// </summary>
        private readonly List<Entity.EntityType> _host_entity_types = new List<Entity.EntityType>();
        [global::ProtoBuf.ProtoMember(4, Name=@"host_entity_types", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<Entity.EntityType> host_entity_types
        {
            get { return _host_entity_types; }
        }

        private string _org_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"org_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string org_id
        {
            get { return _org_id; }
            set { _org_id = value; }
        }

        private string _broadcast_topic;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"broadcast_topic", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string broadcast_topic
        {
            get { return _broadcast_topic; }
            set { _broadcast_topic = value; }
        }

        /// <summary>
        /// uint varint. A peer that sends a value above uint.MaxValue cannot be held in this
        /// property.
        /// </summary>
        private uint? _retry_interval_seconds;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"retry_interval_seconds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? retry_interval_seconds
        {
            get { return _retry_interval_seconds; }
            set { _retry_interval_seconds = value; }
        }

        private uint? _max_blob_size_kb;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"max_blob_size_kb", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? max_blob_size_kb
        {
            get { return _max_blob_size_kb; }
            set { _max_blob_size_kb = value; }
        }

        private bool? _ignore_client_farm_without_field;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"ignore_client_farm_without_field", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool? ignore_client_farm_without_field
        {
            get { return _ignore_client_farm_without_field; }
            set { _ignore_client_farm_without_field = value; }
        }

        private bool? _display_enrolled;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"display_enrolled", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool? display_enrolled
        {
            get { return _display_enrolled; }
            set { _display_enrolled = value; }
        }

        private bool? _org_enabled;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"org_enabled", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool? org_enabled
        {
            get { return _org_enabled; }
            set { _org_enabled = value; }
        }

        /// <summary>
        /// Same encoding as host_entity_types but under tag 9. The two lists are separate and
        /// nothing here stops an entity type from appearing in both.
        /// </summary>
        private readonly List<Entity.EntityType> _new_entity_types = new List<Entity.EntityType>();
        [global::ProtoBuf.ProtoMember(9, Name=@"new_entity_types", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<Entity.EntityType> new_entity_types
        {
            get { return _new_entity_types; }
        }

        /// <summary>
        /// Tag 10 as a varint gives key byte 0x50, since 10 shifted left by 3 is 80. A null value
        /// omits the field.
        /// </summary>
        private uint? _max_push_entities_per_entity_type;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"max_push_entities_per_entity_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? max_push_entities_per_entity_type
        {
            get { return _max_push_entities_per_entity_type; }
            set { _max_push_entities_per_entity_type = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Holds only a retry interval, under tag 1, whereas ProtoSyncConfigResponse carries its retry
    /// interval under tag 3. The two messages are not interchangeable on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"ProtoSyncConfigErrorResponse")]
    public class ProtoSyncConfigErrorResponse : global::ProtoBuf.IExtensible
    {
        private uint? _retry_interval_seconds;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"retry_interval_seconds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? retry_interval_seconds
        {
            get { return _retry_interval_seconds; }
            set { _retry_interval_seconds = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
