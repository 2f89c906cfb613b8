// Gen4 protobuf message that the tree uses but does not hold, written in the style of the generated
// files beside it; the field numbers are this source's own.
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.cropcare.singulation.runoff
{
  [global::ProtoBuf.ProtoContract(Name=@"RunoffApplication")]
  public partial class RunoffApplication : global::ProtoBuf.IExtensible
  {
    public RunoffApplication() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
