/*
 * Declares two protobuf-net contracts: a holder whose two optional version numbers start at 5 and
 * 111 on a new instance, and a message that pairs version numbers with a status enum and an opaque
 * byte block. ProtoBuf reads the attributes to drive serialization. Each ProtoMember tag, not the
 * property order or name, identifies a field on the wire, and a nullable member holding null is
 * left out of the output. Both types keep fields whose tags they do not map in a private extension
 * object, so those fields survive a read-then-write cycle.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.frame
{
  [global::ProtoBuf.ProtoContract(Name = @"MessageFrameSchemaVersionDefaults")]
  public class MessageFrameSchemaVersionDefaults : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Stays null until GetExtensionObject is called with createIfMissing set to true; it then
    /// holds the fields that no ProtoMember here claims.
    /// </summary>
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
    /// <summary>
    /// These initializers give a newly constructed instance major 5 and minor 111. Because the
    /// properties are nullable and hold values, both are written when serialized, so a caller must
    /// assign null to leave them out.
    /// </summary>
    private uint? _proto_major_version = 5U;
    private uint? _proto_minor_version = 111U;
    /// <summary>
    /// Passes the private field by ref, so the extension storage is created on the first request
    /// with createIfMissing true and the same object is reused after that.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
  [global::ProtoBuf.ProtoContract(Name = @"ProtoMessageAck")]
  public class ProtoMessageAck : global::ProtoBuf.IExtensible
  {
    private uint? _proto_major_version;
    private global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.common.E_MessageQueuingStatus? _status;
    private byte[] _ack_response_block;
    private uint? _proto_minor_version;
    private global::ProtoBuf.IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"proto_major_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? proto_major_version
    {
      get { return _proto_major_version; }
      set { _proto_major_version = value; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.common.E_MessageQueuingStatus? status
    {
      get { return _status; }
      set { _status = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"ack_response_block", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] ack_response_block
    {
      get { return _ack_response_block; }
      set { _ack_response_block = value; }
    }
    /// <summary>
    /// Tag 4 carries the minor version and tag 1 the major one, with status and the block between
    /// them. Tags must stay fixed, or data written earlier would be read into the wrong fields.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"proto_minor_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? proto_minor_version
    {
      get { return _proto_minor_version; }
      set { _proto_minor_version = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

}
