/*
 * Defines protobuf-net contracts for a time-space chunk record and for the schema version defaults
 * that accompany it. A chunk belongs to a session named by session_guid and carries a sequence
 * number. It places itself in time by an offset from the session start and a duration in
 * milliseconds, and in space by two GPS corners of a bounding rectangle. Its measured streams
 * travel as one opaque byte array next to a compression type, with optional statistics and a
 * work-state flag. Nothing here encodes, compresses or parses that blob, and only chunk_seq_num is
 * required.
 */
#pragma warning disable CS1591, SA1400, SA1401, SA1629, SA1600, SA1633
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.timespacechunks {

    #region Messages
    /// <summary>
    /// Time-space chunks are used to associate a specific moment in time
    /// with a point or area in space (e.g. GPS position).
    /// Their typical use is to store machine parameters' measurements over time
    /// and location.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"ProtoTimeSpaceChunk")]
    public class ProtoTimeSpaceChunk : global::ProtoBuf.IExtensible {
    
        /// <summary>
        /// A signed int? is varint encoded, so a negative value would take ten bytes on the wire. A
        /// null value means the chunk states no major version.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"proto_major_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int? proto_major_version {
      get { return _proto_major_version; }
      set { _proto_major_version = value; }
    }

        private int? _proto_major_version;
        /// <summary>Gets or sets GUID for this session</summary>
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"session_guid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string session_guid {
          get { return _session_guid; }
          set { _session_guid = value; }
        }
        private string _session_guid;
        /// <summary>
        /// The only required member. As a plain uint it has no null state, so 0 is written
        /// explicitly instead of being omitted.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true, Name=@"chunk_seq_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint chunk_seq_num {
          get { return _chunk_seq_num; }
          set { _chunk_seq_num = value; }
        }
        private uint _chunk_seq_num;
        /// <summary>
        /// The offset from the session start. Unlike end_time_delta_ms, no unit is stated here. A
        /// long holds offsets beyond the int range and is varint encoded.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"delta_time_from_session_start", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long? delta_time_from_session_start {
          
          get { return _delta_time_from_session_start; }
          set { _delta_time_from_session_start = value; }
        }
        private long? _delta_time_from_session_start;
        /// <summary>Gets or sets Milliseconds from the beginning of the time-chunk to its end</summary>
        [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"end_time_delta_ms", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int? end_time_delta_ms {
          
          get { return _end_time_delta_ms; }
          set { _end_time_delta_ms = value; }
        }
        private int? _end_time_delta_ms;
            /// <summary>
            /// GPS of the left-bottom point in a square which is large enough
            /// to span all the region covered by this chunk
            /// </summary>
            [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name=@"mbr_pos_left_bottom", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.common.ProtoGPSPosition mbr_pos_left_bottom {
              get { return _mbr_pos_left_bottom; }
              set { _mbr_pos_left_bottom = value; }
            }
            /// <summary>
            /// The two corners are separate, optional, length-prefixed nested messages. A rectangle
            /// needs both, and nothing here checks that the left-bottom corner actually lies below
            /// and to the left of the right-top one.
            /// </summary>
            private global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.common.ProtoGPSPosition _mbr_pos_left_bottom;
            /// <summary>
            /// GPS of the right-top point in a square which is large enough
            /// to span all the region covered by this chunk
            /// </summary>
            [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name=@"mbr_pos_right_top", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.common.ProtoGPSPosition mbr_pos_right_top {
              get { return _mbr_pos_right_top; }
              set { _mbr_pos_right_top = value; }
            }
            private global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.common.ProtoGPSPosition _mbr_pos_right_top;
    
        /// <summary>
        /// Field 8 is a varint enum value, and null when not sent. This class stores it beside
        /// streams_blob without ever acting on it.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = false, Name=@"blob_compression_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.timespacechunks.StreamCompressionType? blob_compression_type {
      get { return _blob_compression_type; }
      set { _blob_compression_type = value; }
    }

        private global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.timespacechunks.StreamCompressionType? _blob_compression_type;
        /// <summary>Gets or sets Contains all the streams (one or more) measured in relation to this chunk</summary>
        [global::ProtoBuf.ProtoMemberAttribute(9, IsRequired = false, Name=@"streams_blob", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] streams_blob {
          get { return _streams_blob; }
          set { _streams_blob = value; }
        }
        /// <summary>
        /// Raw bytes written length-prefixed as they are. The property hands out the same array it
        /// stores, so changing the array's contents after assignment changes what gets serialised.
        /// </summary>
        private byte[] _streams_blob;
            /// <summary>
            /// In a parsed TimeSpaceChunk, this field contains all streams'
            /// statistics
            /// </summary>
            [global::ProtoBuf.ProtoMemberAttribute(10, IsRequired = false, Name=@"time_space_chunk_statistics", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.timespacechunks.TimeSpaceChunkStatistics time_space_chunk_statistics {
              // This field is null unless a sender or caller sets it. This class never computes it
              // from streams_blob, so the two can disagree.
              get { return _time_space_chunk_statistics; }
              set { _time_space_chunk_statistics = value; }
            }
            private global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.timespacechunks.TimeSpaceChunkStatistics _time_space_chunk_statistics;
    
        /// <summary>
        /// A three-state flag: null when not sent, which is distinct from an explicit false.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(11, IsRequired = false, Name=@"chunk_has_active_workstate", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool? chunk_has_active_workstate {
      get { return _chunk_has_active_workstate; }
      set { _chunk_has_active_workstate = value; }
    }

        private bool? _chunk_has_active_workstate;
        /// <summary>
        /// The minor version sits at field 12, after chunk_has_active_workstate, while the major
        /// version is field 1. Field numbers, not declaration order, fix each member's identity on
        /// the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(12, IsRequired = false, Name=@"proto_minor_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? proto_minor_version {
          get { return _proto_minor_version; }
          set { _proto_minor_version = value; }
        }

        private uint? _proto_minor_version;
        /// <summary>
        /// Holds any unrecognised fields from a decoded chunk, so newer senders' extra data is
        /// written back unchanged.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// This message allows to store current defaults of a message definition
    /// with specific version
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"TimeSpaceChunkSchemaVersionDefaults")]
    public class TimeSpaceChunkSchemaVersionDefaults : global::ProtoBuf.IExtensible {

        /// <summary>
        /// A new instance reports schema version 5.92: major 5, minor 92. Because these are field
        /// initialisers, a decoded message that lacks either field also ends up with these values.
        /// </summary>
        private uint? _proto_major_version = new uint?(5u);
        
        private uint? _proto_minor_version = new uint?(92u);
        
            /// <summary>
            /// Assigning null clears the default for that field, and the field is then omitted from
            /// the output.
            /// </summary>
            [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"proto_major_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public uint? proto_major_version {
              get { return _proto_major_version; }
              set { _proto_major_version = value; }
            }

            [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"proto_minor_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public uint? proto_minor_version {
              get { return _proto_minor_version; }
              set { _proto_minor_version = value; }
            }
        /// <summary>
        /// Extension storage as in the chunk message, kept separate per instance.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    #endregion

}

#pragma warning restore CS1591, SA1400, SA1401, SA1629, SA1600, SA1633
