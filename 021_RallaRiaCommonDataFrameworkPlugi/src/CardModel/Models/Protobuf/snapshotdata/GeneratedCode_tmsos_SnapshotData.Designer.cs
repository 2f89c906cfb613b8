namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.snapshotdata {

  #region Messages
  [global::ProtoBuf.ProtoContract(Name=@"SnapshotDataItem")]
  public class SnapshotDataItem : global::ProtoBuf.IExtensible
  {
    private uint? _rep_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rep_id", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public uint? rep_id
    {
      get { return _rep_id; }
      set { _rep_id = value; }
    }
    private double? _value;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public double? value
    {
      get { return _value; }
      set { _value = value; }
    }
    private string _value_uom;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"value_uom", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string value_uom
    {
      get { return _value_uom; }
      set { _value_uom = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"SnapshotData")]
  public class SnapshotData : global::ProtoBuf.IExtensible
  {
    private readonly global::System.Collections.Generic.List<SnapshotDataItem> _data_items = new global::System.Collections.Generic.List<SnapshotDataItem>();
    [global::ProtoBuf.ProtoMember(10, Name=@"data_items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<SnapshotDataItem> data_items
    {
      get { return _data_items; }
    }
  
    private uint? _proto_major_version;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"proto_major_version", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public uint? proto_major_version
    {
      get { return _proto_major_version; }
      set { _proto_major_version = value; }
    }
    private uint? _proto_minor_version;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"proto_minor_version", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public uint? proto_minor_version
    {
      get { return _proto_minor_version; }
      set { _proto_minor_version = value; }
    }
    private GPSSource? _source;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"source", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public GPSSource? source
    {
      get { return _source; }
      set { _source = value; }
    }
    private long? _timestamp;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"timestamp", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public long? timestamp
    {
      get { return _timestamp; }
      set { _timestamp = value; }
    }
    private string _session_context_id;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"session_context_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string session_context_id
    {
      get { return _session_context_id; }
      set { _session_context_id = value; }
    }
    private long? _machine_id;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"machine_id", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public long? machine_id
    {
      get { return _machine_id; }
      set { _machine_id = value; }
    }
    private long? _org_id;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"org_id", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public long? org_id
    {
      get { return _org_id; }
      set { _org_id = value; }
    }
    private uint? _interval_secs;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"interval_secs", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public uint? interval_secs
    {
      get { return _interval_secs; }
      set { _interval_secs = value; }
    }
    private uint? _sequence_number;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"sequence_number", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public uint? sequence_number
    {
      get { return _sequence_number; }
      set { _sequence_number = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

    [global::ProtoBuf.ProtoContract(Name=@"GPSSource")]
    public enum GPSSource
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"NONE", Value=0)]
      NONE = 0,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MTG_INTERNAL", Value=1)]
      MTG_INTERNAL = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"STARFIRE", Value=2)]
      STARFIRE = 2
    }
  
  }

  [global::ProtoBuf.ProtoContract(Name=@"SnapshotDataFrequencyAndDurationRequest")]
  public class SnapshotDataFrequencyAndDurationRequest : global::ProtoBuf.IExtensible
  {
    private readonly global::System.Collections.Generic.List<uint> _repIds = new global::System.Collections.Generic.List<uint>();
    [global::ProtoBuf.ProtoMember(7, Name=@"repIds", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public global::System.Collections.Generic.List<uint> repIds
    {
      get { return _repIds; }
    }
  
    private uint? _proto_major_version;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"proto_major_version", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public uint? proto_major_version
    {
      get { return _proto_major_version; }
      set { _proto_major_version = value; }
    }
    private uint? _proto_minor_version;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"proto_minor_version", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public uint? proto_minor_version
    {
      get { return _proto_minor_version; }
      set { _proto_minor_version = value; }
    }
    private long? _expiration_time;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"expiration_time", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public long? expiration_time
    {
      get { return _expiration_time; }
      set { _expiration_time = value; }
    }
    private uint? _frequency_secs;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"frequency_secs", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public uint? frequency_secs
    {
      get { return _frequency_secs; }
      set { _frequency_secs = value; }
    }
    private int? _duration_secs;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"duration_secs", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public int? duration_secs
    {
      get { return _duration_secs; }
      set { _duration_secs = value; }
    }
    private string _publish_topic;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"publish_topic", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string publish_topic
    {
      get { return _publish_topic; }
      set { _publish_topic = value; }
    }
    private string _request_guid;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"request_guid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string request_guid
    {
      get { return _request_guid; }
      set { _request_guid = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"SnapshotDataFrequencyAndDurationResponse")]
  public class SnapshotDataFrequencyAndDurationResponse : global::ProtoBuf.IExtensible
  {
    private uint? _proto_major_version;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"proto_major_version", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public uint? proto_major_version
    {
      get { return _proto_major_version; }
      set { _proto_major_version = value; }
    }
    private uint? _proto_minor_version;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"proto_minor_version", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public uint? proto_minor_version
    {
      get { return _proto_minor_version; }
      set { _proto_minor_version = value; }
    }
    private string _config_version;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"config_version", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string config_version
    {
      get { return _config_version; }
      set { _config_version = value; }
    }
    private string _request_guid;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"request_guid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string request_guid
    {
      get { return _request_guid; }
      set { _request_guid = value; }
    }
    private SnapshotDataFrequencyAndDurationResponseCode? _response_code;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"response_code", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public SnapshotDataFrequencyAndDurationResponseCode? response_code
    {
      get { return _response_code; }
      set { _response_code = value; }
    }
    private string _response_string;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"response_string", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string response_string
    {
      get { return _response_string; }
      set { _response_string = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  [global::ProtoBuf.ProtoContract(Name=@"SnapshotDataSchemaVersionDefaults")]
  public class SnapshotDataSchemaVersionDefaults : global::ProtoBuf.IExtensible
  {
    private uint? _proto_major_version = (uint?)1;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"proto_major_version", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public uint? proto_major_version
    {
      get { return _proto_major_version; }
      set { _proto_major_version = value; }
    }
    private uint? _proto_minor_version = (uint?)6;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"proto_minor_version", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public uint? proto_minor_version
    {
      get { return _proto_minor_version; }
      set { _proto_minor_version = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  #endregion
}
