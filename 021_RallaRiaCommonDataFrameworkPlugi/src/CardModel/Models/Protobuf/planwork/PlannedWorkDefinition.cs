/*
 * Describes one planned piece of work as three optional protobuf fields: an entity record at tag
 * 1, a work location at tag 2 and a raw byte payload at tag 3. Each is null until set or decoded,
 * and a null field is left out when the message is written. Tags this class does not know are held
 * in the extension object and written back out.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.planwork {
  [global::ProtoBuf.ProtoContract(Name=@"PlannedWorkDefinition")]
  public class PlannedWorkDefinition : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    private RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.gen4setupmodel.UniqueNamedEntity _unique_named_entity;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"unique_named_entity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.gen4setupmodel.UniqueNamedEntity unique_named_entity
    {
      get { return _unique_named_entity; }
      set { _unique_named_entity = value; }
    }
    private RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.gen4setupmodel.WorkLocation _work_location;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"work_location", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.gen4setupmodel.WorkLocation work_location
    {
      get { return _work_location; }
      set { _work_location = value; }
    }
    /// <summary>
    /// The payload is carried as an opaque length-delimited bytes field. Nothing in this class
    /// parses or checks its contents, so any encoding work is left to the code that reads and
    /// writes it.
    /// </summary>
    private byte[] _mission_plan_json;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"mission_plan_json", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] mission_plan_json
    {
      get { return _mission_plan_json; }
      set { _mission_plan_json = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

}
