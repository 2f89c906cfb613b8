/*
 * Declares a defaults contract whose version numbers start at 1 and 0 on a new instance, and a
 * small message that names a file path with an optional last-modified time in milliseconds. Both
 * are protobuf-net contracts that keep unmapped fields in an extension object.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.mbfmapping
{
  [global::ProtoBuf.ProtoContract(Name = @"MBFMappingSchemaVersionDefaults")]
  public class MBFMappingSchemaVersionDefaults : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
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
    private uint? _proto_major_version = 1U;
    /// <summary>
    /// Minor starts at 0, but the field is nullable and holds a value, so 0 is still written rather
    /// than treated as absent.
    /// </summary>
    private uint? _proto_minor_version = 0U;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
  [global::ProtoBuf.ProtoContract(Name = @"MBFLayerData")]
  public class MBFLayerData : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Only the path string is stored; nothing here opens or validates the file it names.
    /// </summary>
    private string _geotiff_file_path;
    private long? _last_modified_timestamp_ms;
    private global::ProtoBuf.IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"geotiff_file_path", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string geotiff_file_path
    {
      get { return _geotiff_file_path; }
      set { _geotiff_file_path = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"last_modified_timestamp_ms", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long? last_modified_timestamp_ms
    {
      get { return _last_modified_timestamp_ms; }
      set { _last_modified_timestamp_ms = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

}
