/*
 * Holds a major and a minor version number, each preset to 1 by its field initializer and sent as
 * optional varint tags 1 and 2.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.planwork {
  [global::ProtoBuf.ProtoContract(Name=@"PlanWorkSchemaVersionDefaults")]
  public class PlanWorkSchemaVersionDefaults : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Protobuf-net builds the object before reading, so a message without tag 1 decodes with 1
    /// here. Setting null leaves the tag out when writing, so a reader using this class sees 1
    /// again.
    /// </summary>
    private uint? _proto_major_version = (uint?)1;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"proto_major_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? proto_major_version
    {
      get { return _proto_major_version; }
      set { _proto_major_version = value; }
    }
    private uint? _proto_minor_version = (uint?)1;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"proto_minor_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? proto_minor_version
    {
      get { return _proto_minor_version; }
      set { _proto_minor_version = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

}
