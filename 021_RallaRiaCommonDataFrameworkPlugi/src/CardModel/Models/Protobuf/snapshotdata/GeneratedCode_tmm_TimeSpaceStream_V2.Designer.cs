namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.snapshotdata {

  #region Messages
  [global::ProtoBuf.ProtoContract(Name=@"SnapshotV2ValueStream")]
  public class SnapshotV2ValueStream : global::ProtoBuf.IExtensible
  {
    private uint? _data_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"data_id", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public uint? data_id
    {
      get { return _data_id; }
      set { _data_id = value; }
    }
    private RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.timespacechunks.ValueStream _stream_values;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"stream_values", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.timespacechunks.ValueStream stream_values
    {
      get { return _stream_values; }
      set { _stream_values = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"SnapshotV2RankLocationStream")]
  public class SnapshotV2RankLocationStream : global::ProtoBuf.IExtensible
  {
    private uint? _data_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"data_id", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public uint? data_id
    {
      get { return _data_id; }
      set { _data_id = value; }
    }
    private RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.timespacechunks.LatLonPairStream _stream_values;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"stream_values", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.timespacechunks.LatLonPairStream stream_values
    {
      get { return _stream_values; }
      set { _stream_values = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"SnapshotV2GPSStream")]
  public class SnapshotV2GPSStream : global::ProtoBuf.IExtensible
  {
    private uint? _data_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"data_id", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public uint? data_id
    {
      get { return _data_id; }
      set { _data_id = value; }
    }
    private RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.timespacechunks.LatLonStream _stream_values;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"stream_values", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.timespacechunks.LatLonStream stream_values
    {
      get { return _stream_values; }
      set { _stream_values = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"SnapshotV2StatusStream")]
  public class SnapshotV2StatusStream : global::ProtoBuf.IExtensible
  {
    private uint? _data_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"data_id", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public uint? data_id
    {
      get { return _data_id; }
      set { _data_id = value; }
    }
    private RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.timespacechunks.StatusStream _stream_values;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"stream_values", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.timespacechunks.StatusStream stream_values
    {
      get { return _stream_values; }
      set { _stream_values = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"SnapshotV2EventStream")]
  public class SnapshotV2EventStream : global::ProtoBuf.IExtensible
  {
    private uint? _data_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"data_id", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public uint? data_id
    {
      get { return _data_id; }
      set { _data_id = value; }
    }
    private RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.timespacechunks.EventStream _stream_values;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"stream_values", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.timespacechunks.EventStream stream_values
    {
      get { return _stream_values; }
      set { _stream_values = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  #endregion
}
