/*
 * Holds a major and a minor version number for its message set, both preset to 1 by field
 * initializers and sent as optional varint tags 1 and 2.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.readytorun {
  [global::ProtoBuf.ProtoContract(Name=@"ReadyToRunMessagesSchemaVersion")]
  public class ReadyToRunMessagesSchemaVersion : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// The object is constructed before decoding, so a message that omits a tag leaves 1 in that
    /// field rather than null. The property reads null only when code sets it to null.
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
