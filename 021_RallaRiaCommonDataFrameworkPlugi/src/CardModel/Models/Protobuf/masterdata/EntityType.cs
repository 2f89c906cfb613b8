// Gen4 protobuf enum that the tree uses but does not hold, in the style of the generated files beside it.
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata
{
  public partial class Entity
  {
    [global::ProtoBuf.ProtoContract(Name=@"EntityType")]
    public enum EntityType
    {
      [global::ProtoBuf.ProtoEnum(Name=@"ET_UNDEFINED", Value=0)]
      ET_UNDEFINED = 0,
      [global::ProtoBuf.ProtoEnum(Name=@"ET_CLIENT", Value=1)]
      ET_CLIENT = 1,
      [global::ProtoBuf.ProtoEnum(Name=@"ET_FARM", Value=2)]
      ET_FARM = 2,
      [global::ProtoBuf.ProtoEnum(Name=@"ET_FIELD", Value=3)]
      ET_FIELD = 3,
    }
  }
}
