// Gen4 protobuf messages that the tree uses but does not hold, written in the style of the generated
// files beside them; the field numbers are this source's own (writer and reader share them).
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.datasync
{
  [global::ProtoBuf.ProtoContract(Name=@"ProtoTimeSpaceChunkSet")]
  public partial class ProtoTimeSpaceChunkSet : global::ProtoBuf.IExtensible
  {
    public ProtoTimeSpaceChunkSet() {}

    private readonly global::System.Collections.Generic.List<global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.timespacechunks.ProtoTimeSpaceChunk> _chunks = new global::System.Collections.Generic.List<global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.timespacechunks.ProtoTimeSpaceChunk>();
    [global::ProtoBuf.ProtoMember(3, Name=@"chunks", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.timespacechunks.ProtoTimeSpaceChunk> chunks
    {
      get { return _chunks; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
