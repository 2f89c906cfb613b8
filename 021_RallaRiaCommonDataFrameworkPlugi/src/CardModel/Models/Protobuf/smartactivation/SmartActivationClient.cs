/*
 * Declares the response side of an activation exchange as two protobuf-net contracts. Response
 * carries an overall Status, a completion time and a request id as text, version numbers, and a
 * list of Subresponse items. Each Subresponse has a sublicense id, its own Substatus and a
 * description. Both status members are nullable, so an unset status is omitted rather than sent as
 * the enum's zero value.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.smartactivation
{
  [global::ProtoBuf.ProtoContract(Name = @"Response")]
  public class Response : global::ProtoBuf.IExtensible
  {
    private readonly global::System.Collections.Generic.List<Subresponse> _sublicenses = new global::System.Collections.Generic.List<Subresponse>();
    private Status? _status;
    private string _completed_at;
    private string _request_id;
    private uint? _proto_major_version;
    private uint? _proto_minor_version;
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// An enum with TwosComplement is written as its underlying integer in a varint, so renumbering
    /// enum members changes the meaning of stored or received data.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public Status? status
    {
      get { return _status; }
      set { _status = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"completed_at", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string completed_at
    {
      get { return _completed_at; }
      set { _completed_at = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"request_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string request_id
    {
      get { return _request_id; }
      set { _request_id = value; }
    }
    /// <summary>
    /// Subresponse entries are linked to sublicenses only by their sublicense_id string; nothing
    /// here checks that the ids are unique or that they match a License.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, Name = @"sublicenses", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Subresponse> sublicenses
    {
      get { return _sublicenses; }
    }

    /// <summary>
    /// Versions sit at tags 5 and 6 here, after the content fields, and start as null on a new
    /// instance.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"proto_major_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? proto_major_version
    {
      get { return _proto_major_version; }
      set { _proto_major_version = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"proto_minor_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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

  [global::ProtoBuf.ProtoContract(Name = @"Subresponse")]
  public class Subresponse : global::ProtoBuf.IExtensible
  {
    private string _sublicense_id;
    /// <summary>
    /// A per-entry status separate from the Response status, so one response can report a different
    /// outcome for each of its entries.
    /// </summary>
    private Substatus? _status;
    /// <summary>
    /// Free text, with no length or format rule imposed by this class.
    /// </summary>
    private string _description;
    private global::ProtoBuf.IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"sublicense_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string sublicense_id
    {
      get { return _sublicense_id; }
      set { _sublicense_id = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public Substatus? status
    {
      get { return _status; }
      set { _status = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"description", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string description
    {
      get { return _description; }
      set { _description = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
