/*
 * Carries one planned work definition together with the entity boundaries and fields it refers to,
 * as a protobuf-net contract message. The definition is a single optional submessage at tag 1.
 * Boundaries and fields are repeated submessages at tags 2 and 3, and their list order is kept on
 * the wire. Unknown tags read from newer senders are kept in the extension object, so they survive
 * a read-write round trip.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.planwork {
  [global::ProtoBuf.ProtoContract(Name=@"PlanWorkDefinitionEnvelope")]
  public class PlanWorkDefinitionEnvelope : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    private PlannedWorkDefinition _workdefinition;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"workdefinition", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public PlannedWorkDefinition workdefinition
    {
      get { return _workdefinition; }
      set { _workdefinition = value; }
    }
    /// <summary>
    /// The list is created once and exposed only through a getter, so protobuf-net appends decoded
    /// items into it. Callers add or clear items rather than replacing the list, and an empty list
    /// writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.gen4setupmodel.EntityBoundary> _boundaries = new global::System.Collections.Generic.List<RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.gen4setupmodel.EntityBoundary>();
    [global::ProtoBuf.ProtoMember(2, Name=@"boundaries", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.gen4setupmodel.EntityBoundary> boundaries
    {
      get { return _boundaries; }
    }
  
    private readonly global::System.Collections.Generic.List<RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.gen4setupmodel.Field> _fields = new global::System.Collections.Generic.List<RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.gen4setupmodel.Field>();
    [global::ProtoBuf.ProtoMember(3, Name=@"fields", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.gen4setupmodel.Field> fields
    {
      get { return _fields; }
    }
  
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

}
