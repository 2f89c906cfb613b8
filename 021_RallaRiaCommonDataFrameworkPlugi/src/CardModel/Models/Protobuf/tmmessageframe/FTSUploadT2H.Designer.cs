namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.tmmessageframe {

  #region Messages
  [global::ProtoBuf.ProtoContract(Name=@"FTSUploadT2H")]
  public class FTSUploadT2H : global::ProtoBuf.IExtensible
  {
    private uint _proto_major_version;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"proto_major_version", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public uint proto_major_version
    {
      get { return _proto_major_version; }
      set { _proto_major_version = value; }
    }
    private uint _proto_minor_version;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"proto_minor_version", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public uint proto_minor_version
    {
      get { return _proto_minor_version; }
      set { _proto_minor_version = value; }
    }
    private string _original_message_guid;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"original_message_guid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string original_message_guid
    {
      get { return _original_message_guid; }
      set { _original_message_guid = value; }
    }
    private uint? _original_correlation_id;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"original_correlation_id", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public uint? original_correlation_id
    {
      get { return _original_correlation_id; }
      set { _original_correlation_id = value; }
    }
    private int? _original_app_id;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"original_app_id", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public int? original_app_id
    {
      get { return _original_app_id; }
      set { _original_app_id = value; }
    }
    private int? _original_message_type;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"original_message_type", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public int? original_message_type
    {
      get { return _original_message_type; }
      set { _original_message_type = value; }
    }
    private string _file_name;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"file_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string file_name
    {
      get { return _file_name; }
      set { _file_name = value; }
    }
    private string _file_attachment_s3_uri;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"file_attachment_s3_uri", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string file_attachment_s3_uri
    {
      get { return _file_attachment_s3_uri; }
      set { _file_attachment_s3_uri = value; }
    }
    private byte[] _original_payload;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"original_payload", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] original_payload
    {
      get { return _original_payload; }
      set { _original_payload = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
    #endregion
}
