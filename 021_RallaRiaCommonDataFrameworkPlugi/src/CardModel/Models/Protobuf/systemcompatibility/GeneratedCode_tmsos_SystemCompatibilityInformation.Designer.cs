namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.systemcompatibility {

  #region Messages
  [global::ProtoBuf.ProtoContract(Name=@"SystemCompatibilityInformation")]
  public class SystemCompatibilityInformation : global::ProtoBuf.IExtensible
  {
    private readonly global::System.Collections.Generic.List<ControllerPayloadVersion> _controller_payload_info = new global::System.Collections.Generic.List<ControllerPayloadVersion>();
    [global::ProtoBuf.ProtoMember(1, Name=@"controller_payload_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ControllerPayloadVersion> controller_payload_info
    {
      get { return _controller_payload_info; }
    }
  
    private uint? _proto_major_version;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"proto_major_version", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public uint? proto_major_version
    {
      get { return _proto_major_version; }
      set { _proto_major_version = value; }
    }
    private uint? _proto_minor_version;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"proto_minor_version", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public uint? proto_minor_version
    {
      get { return _proto_minor_version; }
      set { _proto_minor_version = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  [global::ProtoBuf.ProtoContract(Name=@"ControllerPayloadVersion")]
  public class ControllerPayloadVersion : global::ProtoBuf.IExtensible
  {
    private readonly global::System.Collections.Generic.List<Feature> _features = new global::System.Collections.Generic.List<Feature>();
    [global::ProtoBuf.ProtoMember(4, Name=@"features", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Feature> features
    {
      get { return _features; }
    }
  
    private RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.common.ESourceType? _source_type;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"source_type", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.common.ESourceType? source_type
    {
      get { return _source_type; }
      set { _source_type = value; }
    }
    private string _payload_version;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"payload_version", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string payload_version
    {
      get { return _payload_version; }
      set { _payload_version = value; }
    }
    private string _serial_number;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"serial_number", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string serial_number
    {
      get { return _serial_number; }
      set { _serial_number = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  [global::ProtoBuf.ProtoContract(Name=@"Feature")]
  public class Feature : global::ProtoBuf.IExtensible
  {
    private uint? _feature_code;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"feature_code", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public uint? feature_code
    {
      get { return _feature_code; }
      set { _feature_code = value; }
    }
    private string _feature_version;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"feature_version", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string feature_version
    {
      get { return _feature_version; }
      set { _feature_version = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  
  [global::ProtoBuf.ProtoContract(Name=@"SystemCompatibilitySchemaVersionDefaults")]
  public class SystemCompatibilitySchemaVersionDefaults : global::ProtoBuf.IExtensible
  {
    private uint? _proto_major_version = (uint?)5;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"proto_major_version", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public uint? proto_major_version
    {
      get { return _proto_major_version; }
      set { _proto_major_version = value; }
    }
    private uint? _proto_minor_version = (uint?)86;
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
