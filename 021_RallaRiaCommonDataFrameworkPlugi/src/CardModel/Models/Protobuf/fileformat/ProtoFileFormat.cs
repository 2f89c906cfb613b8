/*
 * Defines the protobuf-net contracts for one record of a card-model file and for the schema
 * version this format carries by default. FileRecord is a single message whose optional
 * sub-messages come from sibling namespaces: a file header, a time-space chunk, a session context,
 * an epoch-set chunk, an entity and a work resource. A begin indicator and an optional end
 * indicator frame these sub-messages. FileFormatSchemaVersionDefaults only holds a major and a
 * minor version number, preset to 5 and 86.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.fileformat{

    /// <summary>
    /// Each property maps to a numbered field, and the tag number, not the property name,
    /// identifies it on the wire. Changing or reusing a tag breaks reading of data already written.
    /// Nothing here ties file_record_type to which of fields 3, 4, 5, 7, 8 or 9 is set. Several may
    /// be filled at once, so any rule about which payload belongs to which record type has to be
    /// kept by the code that builds or reads records.
    /// </summary>
    [ProtoBuf.ProtoContract(Name = "FileRecord")]
    public class FileRecord : ProtoBuf.IExtensible
    {
        /// <summary>
        /// Holds fields read from the wire that match no tag in this class, so they survive a
        /// read-then-write round trip. It stays null until protobuf-net asks for it with
        /// createIfMissing set.
        /// </summary>
        private ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Nullable, so an absent field (null) can be told apart from an explicit enum value. A
        /// null value is not written at all.
        /// </summary>
        private EFileRecordType? _file_record_type;
        [ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"file_record_type", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public EFileRecordType? file_record_type
        {
            get => _file_record_type;
            set => _file_record_type = value;
        }
        private uint _record_begin_indicator;
        /// <summary>
        /// IsRequired makes protobuf-net write this field on every serialization, even when the
        /// value is 0. The nullable fields are different: they are skipped when null.
        /// </summary>
        [ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"record_begin_indicator", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public uint record_begin_indicator
        {
            get => _record_begin_indicator;
            set => _record_begin_indicator = value;
        }
        private FileHeader _header;
        [ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"header", DataFormat = ProtoBuf.DataFormat.Default)]
        public FileHeader header
        {
            get => _header;
            set => _header = value;
        }
        private RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.timespacechunks.ProtoTimeSpaceChunk _chunk;
        [ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"chunk", DataFormat = ProtoBuf.DataFormat.Default)]
        public RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.timespacechunks.ProtoTimeSpaceChunk chunk
        {
            get => _chunk;
            set => _chunk = value;
        }
        private RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session.ProtoSessionContext _context;
        [ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"context", DataFormat = ProtoBuf.DataFormat.Default)]
        public RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session.ProtoSessionContext context
        {
            get => _context;
            set => _context = value;
        }
        /// <summary>
        /// Unlike the begin indicator, the end indicator is optional, and null leaves tag 6 out of
        /// the output entirely.
        /// </summary>
        private uint? _file_end_indicator;
        [ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"file_end_indicator", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public uint? file_end_indicator
        {
            get => _file_end_indicator;
            set => _file_end_indicator = value;
        }
        private RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.dataepoch.ProtoEpochSetChunk _stream_chunks;
        [ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"stream_chunks", DataFormat = ProtoBuf.DataFormat.Default)]
        public RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.dataepoch.ProtoEpochSetChunk stream_chunks
        {
            get => _stream_chunks;
            set => _stream_chunks = value;
        }
        private RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata.Entity _entity;
        [ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"entity", DataFormat = ProtoBuf.DataFormat.Default)]
        public RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata.Entity entity
        {
            get => _entity;
            set => _entity = value;
        }
        private RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata.ProtoWorkResource _work_resource;
        [ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"work_resource", DataFormat = ProtoBuf.DataFormat.Default)]
        public RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata.ProtoWorkResource work_resource
        {
            get => _work_resource;
            set => _work_resource = value;
        }
        /// <summary>
        /// Explicit interface implementation that protobuf-net calls to fetch the unknown-field
        /// store kept in extensionObject, creating it on demand.
        /// </summary>
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// The field initializers give a new instance 5.86. The values are non-null, so serializing an
    /// untouched instance writes both fields. Because protobuf-net fills an already-constructed
    /// object, a field missing from the input keeps its preset value after reading.
    /// </summary>
    [ProtoBuf.ProtoContract(Name = "FileFormatSchemaVersionDefaults")]
    public class FileFormatSchemaVersionDefaults : ProtoBuf.IExtensible
    {
        private ProtoBuf.IExtension extensionObject;
        private uint? _proto_major_version = 5U;
        [ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"proto_major_version", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public uint? proto_major_version
        {
            get => _proto_major_version;
            set => _proto_major_version = value;
        }
        private uint? _proto_minor_version = 86U;
        [ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"proto_minor_version", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public uint? proto_minor_version
        {
            get => _proto_minor_version;
            set => _proto_minor_version = value;
        }
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
