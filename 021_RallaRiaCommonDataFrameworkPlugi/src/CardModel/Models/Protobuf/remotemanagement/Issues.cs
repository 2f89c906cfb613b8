// Gen4 protobuf enum that the tree uses but does not hold, in the style of the generated files beside it.
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.remotemanagement.Issues
{
  [global::ProtoBuf.ProtoContract(Name=@"Issue")]
  public enum Issue
  {
    [global::ProtoBuf.ProtoEnum(Name=@"UNKNOWN", Value=0)]
    UNKNOWN = 0,
  }
}
