// Gen4 protobuf messages that the tree uses but does not hold, written in the style of the generated
// files beside them; the field numbers are this source's own (writer and reader share them).
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.gen4setupmodel
{
  [global::ProtoBuf.ProtoContract(Name=@"Field")]
  public partial class Field : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// This and the other three messages here declare no fields; what they carry passes through the
    /// extension object unchanged. Field shares its contract name with masterdata.Field, which is a
    /// different type, so code must pick it by namespace.
    /// </summary>
    public Field() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"SpatialItem")]
  public partial class SpatialItem : global::ProtoBuf.IExtensible
  {
    public SpatialItem() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"EntityBoundary")]
  public partial class EntityBoundary : global::ProtoBuf.IExtensible
  {
    public EntityBoundary() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::ProtoBuf.ProtoContract(Name=@"UniqueNamedEntity")]
  public partial class UniqueNamedEntity : global::ProtoBuf.IExtensible
  {
    public UniqueNamedEntity() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
