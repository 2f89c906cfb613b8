/*
 * Requests status updates for a set of work plans, identified by a display serial number string,
 * an optional numeric org id and a repeated list of string identifiers. The scalar fields are
 * nullable, so an unset one is omitted on the wire. The identifier list keeps its order and may
 * hold duplicates, since nothing here checks them.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.planwork {
  [global::ProtoBuf.ProtoContract(Name=@"RequestWorkPlanStatusUpdate")]
  public class RequestWorkPlanStatusUpdate : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    private string _display_serial_number;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"display_serial_number", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string display_serial_number
    {
      get { return _display_serial_number; }
      set { _display_serial_number = value; }
    }
    private uint? _org_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"org_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? org_id
    {
      get { return _org_id; }
      set { _org_id = value; }
    }
    /// <summary>
    /// The list is readonly and get-only, so decoding appends into it, and an empty list writes no
    /// tag-3 entries.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _work_plan_erids = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(3, Name=@"work_plan_erids", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> work_plan_erids
    {
      get { return _work_plan_erids; }
    }
  
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

}
