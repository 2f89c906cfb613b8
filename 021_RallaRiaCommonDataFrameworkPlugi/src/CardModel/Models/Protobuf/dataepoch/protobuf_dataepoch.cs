/*
 * Declares the message contracts that protobuf-net reads and writes for epoch data and for a
 * coverage hit-test exchange. The epoch side covers several messages: an epoch set carrying data
 * epochs, the same payload split into numbered chunks, an acknowledgement listing chunk numbers
 * with status codes, a list of epoch sets, a session that can be segmented, and a live status
 * record. The classes hold no logic. Each property maps to one numbered field, and the serializer
 * moves data in and out through those numbers alone. Nullable or reference properties left null
 * are omitted, required ones are written even at their default, and each class keeps an extension
 * store so fields it does not declare survive a read and rewrite.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.dataepoch
{

  /// <summary>
  /// The contract Name sets the message name shown in schemas. Only the member numbers below, never
  /// the property names, end up in the bytes, so renumbering a member breaks data already written.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"ProtoEpochSet")]
  public class ProtoEpochSet : global::ProtoBuf.IExtensible
  {

    /// <summary>
    /// Required and non-nullable, so a fresh instance still writes field 1 with the value 0 rather
    /// than leaving it out.
    /// </summary>
    private uint _proto_major_version;
    /// <summary>
    /// TwosComplement on a uint gives a plain varint: 5 takes one byte and 300 takes two (0xAC
    /// 0x02).
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"proto_major_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint proto_major_version
    {
      get
      {
        return _proto_major_version;
      }
      set
      {
        _proto_major_version = value;
      }
    }
    private string _session_guid;
    /// <summary>
    /// DataFormat.Default on a string means a length-prefixed UTF-8 value under field 2.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"session_guid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string session_guid
    {
      get
      {
        return _session_guid;
      }
      set
      {
        _session_guid = value;
      }
    }
    /// <summary>
    /// Optional here but required in ProtoEpochSetChunk, where the same field number is used. Null
    /// leaves field 3 out entirely.
    /// </summary>
    private uint? _chunk_seq_num;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"chunk_seq_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? chunk_seq_num
    {
      get
      {
        return _chunk_seq_num;
      }
      set
      {
        _chunk_seq_num = value;
      }
    }
    /// <summary>
    /// Signed 64-bit value written as a varint without ZigZag, so any negative start time costs ten
    /// bytes, while 0 to 127 cost one.
    /// </summary>
    private long? _start_time;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"start_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long? start_time
    {
      get
      {
        return _start_time;
      }
      set
      {
        _start_time = value;
      }
    }
    /// <summary>
    /// Unsigned, so it cannot carry a negative delta. Null omits field 5.
    /// </summary>
    private uint? _end_time_delta;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"end_time_delta", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? end_time_delta
    {
      get
      {
        return _end_time_delta;
      }
      set
      {
        _end_time_delta = value;
      }
    }
    /// <summary>
    /// Kept as its own field. Nothing here keeps it equal to data_epochs.Count, so whoever fills
    /// the message sets both.
    /// </summary>
    private uint? _data_epoch_count;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"data_epoch_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? data_epoch_count
    {
      get
      {
        return _data_epoch_count;
      }
      set
      {
        _data_epoch_count = value;
      }
    }
    /// <summary>
    /// Read-only list created once per instance. Callers add to it instead of assigning, and the
    /// serializer appends each decoded ProtoDataEpoch, so merging bytes into an existing object
    /// adds to the epochs already there.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ProtobufMappers.CardModel.Models.Protobuf.dataepoch.ProtoDataEpoch> _data_epochs = new global::System.Collections.Generic.List<ProtobufMappers.CardModel.Models.Protobuf.dataepoch.ProtoDataEpoch>();
    /// <summary>
    /// Not packed. Each epoch is written as its own length-delimited entry tagged 7, in list order,
    /// and an empty list writes nothing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, Name=@"data_epochs", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ProtobufMappers.CardModel.Models.Protobuf.dataepoch.ProtoDataEpoch> data_epochs
    {
      get { return _data_epochs; }
    }
  
    /// <summary>
    /// The minor version is field 8 in this message but uses other numbers in the sibling messages
    /// below, so the number has to be checked per message rather than copied.
    /// </summary>
    private uint? _proto_minor_version;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"proto_minor_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? proto_minor_version
    {
      get
      {
        return _proto_minor_version;
      }
      set
      {
        _proto_minor_version = value;
      }
    }
    /// <summary>
    /// Stays null until the serializer meets a field number this class does not declare or an
    /// extension is added. It then holds those fields so they are written back out unchanged.
    /// </summary>
    private ProtoBuf.IExtension extensionObject;

    /// <summary>
    /// Explicit interface member used by the serializer. With createIfMissing false it hands back
    /// the current store, possibly null; with true it creates one first and keeps it in
    /// extensionObject.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }

  }

  /// <summary>
  /// Uses the same eight fields, numbers and wire types as ProtoEpochSet, so a chunk's bytes decode
  /// as an epoch set. The one difference is that chunk_seq_num is required here.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"ProtoEpochSetChunk")]
  public class ProtoEpochSetChunk : global::ProtoBuf.IExtensible
  {

    private uint _proto_major_version;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"proto_major_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint proto_major_version
    {
      get
      {
        return _proto_major_version;
      }
      set
      {
        _proto_major_version = value;
      }
    }
    private string _session_guid;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"session_guid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string session_guid
    {
      get
      {
        return _session_guid;
      }
      set
      {
        _session_guid = value;
      }
    }
    /// <summary>
    /// Required and non-nullable. An unset chunk writes 0, so zero cannot mean absence in chunk
    /// numbering.
    /// </summary>
    private uint _chunk_seq_num;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"chunk_seq_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint chunk_seq_num
    {
      get
      {
        return _chunk_seq_num;
      }
      set
      {
        _chunk_seq_num = value;
      }
    }
    /// <summary>
    /// Same encoding as the epoch set's start_time: a negative value takes ten bytes.
    /// </summary>
    private long? _start_time;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"start_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long? start_time
    {
      get
      {
        return _start_time;
      }
      set
      {
        _start_time = value;
      }
    }
    private uint? _end_time_delta;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"end_time_delta", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? end_time_delta
    {
      get
      {
        return _end_time_delta;
      }
      set
      {
        _end_time_delta = value;
      }
    }
    /// <summary>
    /// As in ProtoEpochSet, this count is not derived from data_epochs and can disagree with it.
    /// </summary>
    private uint? _data_epoch_count;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"data_epoch_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? data_epoch_count
    {
      get
      {
        return _data_epoch_count;
      }
      set
      {
        _data_epoch_count = value;
      }
    }
    /// <summary>
    /// Filled the same way as ProtoEpochSet.data_epochs, by adding to this list and never replacing
    /// it.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ProtobufMappers.CardModel.Models.Protobuf.dataepoch.ProtoDataEpoch> _data_epochs = new global::System.Collections.Generic.List<ProtobufMappers.CardModel.Models.Protobuf.dataepoch.ProtoDataEpoch>();
    [global::ProtoBuf.ProtoMember(7, Name=@"data_epochs", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ProtobufMappers.CardModel.Models.Protobuf.dataepoch.ProtoDataEpoch> data_epochs
    {
      get { return _data_epochs; }
    }
  
    /// <summary>
    /// The minor version stays optional, while the major version above is required.
    /// </summary>
    private uint? _proto_minor_version;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"proto_minor_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? proto_minor_version
    {
      get
      {
        return _proto_minor_version;
      }
      set
      {
        _proto_minor_version = value;
      }
    }
    /// <summary>
    /// Unknown-field store, created lazily as in ProtoEpochSet.
    /// </summary>
    private ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }

  }

  /// <summary>
  /// Acknowledgement for one session that can name several chunk numbers in a single message.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"ProtoEpochSetChunkAck")]
  public class ProtoEpochSetChunkAck : global::ProtoBuf.IExtensible
  {

    private uint _proto_major_version;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"proto_major_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint proto_major_version
    {
      get
      {
        return _proto_major_version;
      }
      set
      {
        _proto_major_version = value;
      }
    }
    private string _session_guid;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"session_guid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string session_guid
    {
      get
      {
        return _session_guid;
      }
      set
      {
        _session_guid = value;
      }
    }
    /// <summary>
    /// Packed, so all numbers share one length-delimited block under field 3. For example, chunks
    /// 1, 2 and 300 give a payload of four bytes (1 + 1 + 2) behind a single tag and length.
    /// </summary>
    private readonly global::System.Collections.Generic.List<uint> _chunk_seq_num = new global::System.Collections.Generic.List<uint>();
    [global::ProtoBuf.ProtoMember(3, Name=@"chunk_seq_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Options = global::ProtoBuf.MemberSerializationOptions.Packed)]
    public global::System.Collections.Generic.List<uint> chunk_seq_num
    {
      get { return _chunk_seq_num; }
    }
  
    /// <summary>
    /// A second packed list, separate from chunk_seq_num. Nothing in this class makes the two
    /// lengths match, so pairing them by index rests on the code that builds and reads the message.
    /// </summary>
    private readonly global::System.Collections.Generic.List<uint> _status_code = new global::System.Collections.Generic.List<uint>();
    [global::ProtoBuf.ProtoMember(4, Name=@"status_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Options = global::ProtoBuf.MemberSerializationOptions.Packed)]
    public global::System.Collections.Generic.List<uint> status_code
    {
      get { return _status_code; }
    }
  
    /// <summary>
    /// The enum is written as the varint of its numeric value, and null omits field 5. The type
    /// name resolves through the enclosing namespaces to a common namespace.
    /// </summary>
    private common.EAckSource? _ack_source;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"ack_source", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public common.EAckSource? ack_source
    {
      get
      {
        return _ack_source;
      }
      set
      {
        _ack_source = value;
      }
    }
    /// <summary>
    /// The minor version is field 6 in this message.
    /// </summary>
    private uint? _proto_minor_version;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"proto_minor_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? proto_minor_version
    {
      get
      {
        return _proto_minor_version;
      }
      set
      {
        _proto_minor_version = value;
      }
    }
    /// <summary>
    /// Unknown-field store, so fields outside tags 1 to 6 are kept across a round trip.
    /// </summary>
    private ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }

  }

  /// <summary>
  /// Both versions are required and non-nullable, so a default instance writes 0 for each instead
  /// of leaving them out.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"EpochSetChunkSchemaVersionDefaults")]
  public class EpochSetChunkSchemaVersionDefaults : global::ProtoBuf.IExtensible
  {

    private uint _proto_major_version;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"proto_major_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint proto_major_version
    {
      get
      {
        return _proto_major_version;
      }
      set
      {
        _proto_major_version = value;
      }
    }
    /// <summary>
    /// Unlike the other messages, the minor version here is required and sits at field 2.
    /// </summary>
    private uint _proto_minor_version;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"proto_minor_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint proto_minor_version
    {
      get
      {
        return _proto_minor_version;
      }
      set
      {
        _proto_minor_version = value;
      }
    }
    private ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }

  }

  /// <summary>
  /// Wrapper message: the versions come first, then whole ProtoEpochSet messages nested one per
  /// entry under field 3.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"ProtoEpochSetList")]
  public class ProtoEpochSetList : global::ProtoBuf.IExtensible
  {

    private uint _proto_major_version;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"proto_major_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint proto_major_version
    {
      get
      {
        return _proto_major_version;
      }
      set
      {
        _proto_major_version = value;
      }
    }
    private uint? _proto_minor_version;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"proto_minor_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? proto_minor_version
    {
      get
      {
        return _proto_minor_version;
      }
      set
      {
        _proto_minor_version = value;
      }
    }
    /// <summary>
    /// Same add-only list pattern. Decoding appends one ProtoEpochSet per entry, in wire order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<dataepoch.ProtoEpochSet> _epoch_sets = new global::System.Collections.Generic.List<dataepoch.ProtoEpochSet>();
    [global::ProtoBuf.ProtoMember(3, Name=@"epoch_sets", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<dataepoch.ProtoEpochSet> epoch_sets
    {
      get { return _epoch_sets; }
    }
  
    private ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }

  }

  /// <summary>
  /// Position within a multi-part transfer. Both numbers are optional, and nothing here checks that
  /// current stays within total.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"SegmentSeq")]
  public class SegmentSeq : global::ProtoBuf.IExtensible
  {

    /// <summary>
    /// Null and 0 are distinct: null leaves field 1 out, while 0 is written.
    /// </summary>
    private uint? _current;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"current", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? current
    {
      get
      {
        return _current;
      }
      set
      {
        _current = value;
      }
    }
    private uint? _total;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"total", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? total
    {
      get
      {
        return _total;
      }
      set
      {
        _total = value;
      }
    }
    private ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }

  }

  /// <summary>
  /// Session message that can travel in segments. The major version is required, while the segment
  /// data and minor version are optional.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"ProtoSession")]
  public class ProtoSession : global::ProtoBuf.IExtensible
  {

    private uint _proto_major_version;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"proto_major_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint proto_major_version
    {
      get
      {
        return _proto_major_version;
      }
      set
      {
        _proto_major_version = value;
      }
    }
    /// <summary>
    /// Session contexts come from the sibling session namespace, each nested as its own entry under
    /// field 2.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ProtobufMappers.CardModel.Models.Protobuf.session.ProtoSessionContext> _sessions = new global::System.Collections.Generic.List<ProtobufMappers.CardModel.Models.Protobuf.session.ProtoSessionContext>();
    [global::ProtoBuf.ProtoMember(2, Name=@"sessions", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ProtobufMappers.CardModel.Models.Protobuf.session.ProtoSessionContext> sessions
    {
      get { return _sessions; }
    }
  
    /// <summary>
    /// A nested message. Null omits field 3, and any instance, even an empty one, is written as an
    /// embedded SegmentSeq.
    /// </summary>
    private SegmentSeq _segment;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"segment", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SegmentSeq segment
    {
      get
      {
        return _segment;
      }
      set
      {
        _segment = value;
      }
    }
    /// <summary>
    /// A bool? gives three states: null omits field 4, and false and true are written as varint 0
    /// and 1. It is stored independently of segment, and neither is derived from the other.
    /// </summary>
    private bool? _more_segments_follow;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"more_segments_follow", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool? more_segments_follow
    {
      get
      {
        return _more_segments_follow;
      }
      set
      {
        _more_segments_follow = value;
      }
    }
    private uint? _proto_minor_version;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"proto_minor_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? proto_minor_version
    {
      get
      {
        return _proto_minor_version;
      }
      set
      {
        _proto_minor_version = value;
      }
    }
    private ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }

  }

  /// <summary>
  /// Every field here is optional, including the major version, which sits at field 4 rather than
  /// field 1 as in the messages above.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"ProtoLiveSessionStatus")]
  public class ProtoLiveSessionStatus : global::ProtoBuf.IExtensible
  {

    /// <summary>
    /// Optional here, unlike the required session_guid of the epoch messages.
    /// </summary>
    private string _session_guid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"session_guid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string session_guid
    {
      get
      {
        return _session_guid;
      }
      set
      {
        _session_guid = value;
      }
    }
    /// <summary>
    /// The same three-state bool? pattern as more_segments_follow.
    /// </summary>
    private bool? _recording;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"recording", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool? recording
    {
      get
      {
        return _recording;
      }
      set
      {
        _recording = value;
      }
    }
    /// <summary>
    /// Null omits field 3, so a reader can tell an unknown sequence from sequence 0.
    /// </summary>
    private uint? _last_known_data_epoch_seq;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"last_known_data_epoch_seq", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? last_known_data_epoch_seq
    {
      get
      {
        return _last_known_data_epoch_seq;
      }
      set
      {
        _last_known_data_epoch_seq = value;
      }
    }
    private uint? _proto_major_version;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"proto_major_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? proto_major_version
    {
      get
      {
        return _proto_major_version;
      }
      set
      {
        _proto_major_version = value;
      }
    }
    private uint? _proto_minor_version;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"proto_minor_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? proto_minor_version
    {
      get
      {
        return _proto_minor_version;
      }
      set
      {
        _proto_minor_version = value;
      }
    }
    /// <summary>
    /// Unknown-field store, created lazily on first use.
    /// </summary>
    private ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }

  }

}
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.coveragehittest
{

  /// <summary>
  /// Pairs a working-function type with a function id. Both are optional and are set independently.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"CoverageFunctionType")]
  public class CoverageFunctionType : global::ProtoBuf.IExtensible
  {

    /// <summary>
    /// The enum type resolves through the enclosing namespaces to a masterdata namespace and is
    /// written as its numeric value.
    /// </summary>
    private masterdata.EWorkingFunctionType? _coverage_type;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"coverage_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public masterdata.EWorkingFunctionType? coverage_type
    {
      get
      {
        return _coverage_type;
      }
      set
      {
        _coverage_type = value;
      }
    }
    private uint? _function_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"function_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? function_id
    {
      get
      {
        return _function_id;
      }
      set
      {
        _function_id = value;
      }
    }
    private ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }

  }

  /// <summary>
  /// Describes the service: versions, equipment model, offered coverage types and invalidated
  /// session ids.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"CoverageHitTestServiceInfo")]
  public class CoverageHitTestServiceInfo : global::ProtoBuf.IExtensible
  {

    private uint? _major_version;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"major_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? major_version
    {
      get
      {
        return _major_version;
      }
      set
      {
        _major_version = value;
      }
    }
    private uint? _minor_version;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"minor_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? minor_version
    {
      get
      {
        return _minor_version;
      }
      set
      {
        _minor_version = value;
      }
    }
    private string _equipment_model_uuid;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"equipment_model_uuid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string equipment_model_uuid
    {
      get
      {
        return _equipment_model_uuid;
      }
      set
      {
        _equipment_model_uuid = value;
      }
    }
    /// <summary>
    /// Each CoverageFunctionType is nested as its own entry under field 4. Callers add to the list
    /// rather than replacing it.
    /// </summary>
    private readonly global::System.Collections.Generic.List<coveragehittest.CoverageFunctionType> _available_coverage_types = new global::System.Collections.Generic.List<coveragehittest.CoverageFunctionType>();
    [global::ProtoBuf.ProtoMember(4, Name=@"available_coverage_types", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<coveragehittest.CoverageFunctionType> available_coverage_types
    {
      get { return _available_coverage_types; }
    }
  
    /// <summary>
    /// Not packed, unlike the lists in ProtoEpochSetChunkAck, so each id is written with its own
    /// tag: three ids repeat tag 5 three times.
    /// </summary>
    private readonly global::System.Collections.Generic.List<uint> _invalidated_session_ids = new global::System.Collections.Generic.List<uint>();
    [global::ProtoBuf.ProtoMember(5, Name=@"invalidated_session_ids", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<uint> invalidated_session_ids
    {
      get { return _invalidated_session_ids; }
    }
  
    private ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }

  }

  /// <summary>
  /// A line given by two offsets that reuse ProtoOffset from the session namespace. A null end is
  /// omitted rather than written as zero.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"CoverageHitTestLine")]
  public class CoverageHitTestLine : global::ProtoBuf.IExtensible
  {

    private ProtobufMappers.CardModel.Models.Protobuf.session.ProtoOffset _start_offset_m;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"start_offset_m", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ProtobufMappers.CardModel.Models.Protobuf.session.ProtoOffset start_offset_m
    {
      get
      {
        return _start_offset_m;
      }
      set
      {
        _start_offset_m = value;
      }
    }
    private ProtobufMappers.CardModel.Models.Protobuf.session.ProtoOffset _end_offset_m;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"end_offset_m", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ProtobufMappers.CardModel.Models.Protobuf.session.ProtoOffset end_offset_m
    {
      get
      {
        return _end_offset_m;
      }
      set
      {
        _end_offset_m = value;
      }
    }
    private ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }

  }

  /// <summary>
  /// Request that opens a hit-test session. Every field is optional.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"CoverageHitTestInitiateSession")]
  public class CoverageHitTestInitiateSession : global::ProtoBuf.IExtensible
  {

    private uint? _major_version;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"major_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? major_version
    {
      get
      {
        return _major_version;
      }
      set
      {
        _major_version = value;
      }
    }
    private uint? _minor_version;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"minor_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? minor_version
    {
      get
      {
        return _minor_version;
      }
      set
      {
        _minor_version = value;
      }
    }
    /// <summary>
    /// Null leaves field 3 out, so the request names no function id.
    /// </summary>
    private uint? _function_id;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"function_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? function_id
    {
      get
      {
        return _function_id;
      }
      set
      {
        _function_id = value;
      }
    }
    private string _equipment_model_uuid;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"equipment_model_uuid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string equipment_model_uuid
    {
      get
      {
        return _equipment_model_uuid;
      }
      set
      {
        _equipment_model_uuid = value;
      }
    }
    /// <summary>
    /// Lines to test, nested one per entry under field 5 in list order. Callers add to this list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<coveragehittest.CoverageHitTestLine> _requested_hit_tests = new global::System.Collections.Generic.List<coveragehittest.CoverageHitTestLine>();
    [global::ProtoBuf.ProtoMember(5, Name=@"requested_hit_tests", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<coveragehittest.CoverageHitTestLine> requested_hit_tests
    {
      get { return _requested_hit_tests; }
    }
  
    private double? _response_period_ms;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"response_period_ms", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? response_period_ms
    {
      get
      {
        return _response_period_ms;
      }
      set
      {
        _response_period_ms = value;
      }
    }
    /// <summary>
    /// Field 7. CoverageHitTestAcknowledgeSession has a client_id of its own, at field 1.
    /// </summary>
    private string _client_id;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"client_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string client_id
    {
      get
      {
        return _client_id;
      }
      set
      {
        _client_id = value;
      }
    }
    private ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }

  }

  /// <summary>
  /// Reply to an initiate request. session_id and error_reason are separate optional fields, and
  /// nothing here makes them exclusive.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"CoverageHitTestAcknowledgeSession")]
  public class CoverageHitTestAcknowledgeSession : global::ProtoBuf.IExtensible
  {

    private string _client_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"client_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string client_id
    {
      get
      {
        return _client_id;
      }
      set
      {
        _client_id = value;
      }
    }
    /// <summary>
    /// Null omits field 2, so a reply can carry no session id at all.
    /// </summary>
    private uint? _session_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"session_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? session_id
    {
      get
      {
        return _session_id;
      }
      set
      {
        _session_id = value;
      }
    }
    private string _error_reason;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"error_reason", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string error_reason
    {
      get
      {
        return _error_reason;
      }
      set
      {
        _error_reason = value;
      }
    }
    private ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }

  }

  /// <summary>
  /// Carries an optional activation flag and an optional error text.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"CoverageHitTestActivateSession")]
  public class CoverageHitTestActivateSession : global::ProtoBuf.IExtensible
  {

    /// <summary>
    /// Three-state flag: null omits field 1, and false and true are written as 0 and 1.
    /// </summary>
    private bool? _activate;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"activate", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool? activate
    {
      get
      {
        return _activate;
      }
      set
      {
        _activate = value;
      }
    }
    private string _error_reason;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"error_reason", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string error_reason
    {
      get
      {
        return _error_reason;
      }
      set
      {
        _error_reason = value;
      }
    }
    /// <summary>
    /// Unknown-field store, as in every other message here.
    /// </summary>
    private ProtoBuf.IExtension extensionObject;

    /// <summary>
    /// Same lazy lookup as the other classes. The store is created only when createIfMissing is
    /// true.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }

  }

}
