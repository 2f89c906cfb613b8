/*
 * Declares the material classification values exchanged through protobuf-net. Each member's wire
 * number equals its C# value, so a stored integer maps straight back to one member.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata
{
    [global::ProtoBuf.ProtoContract(Name = @"EMaterialClassification")]
    public enum EMaterialClassification
    {

        [global::ProtoBuf.ProtoEnum(Name = @"MC_NONE", Value = 0)]
        MC_NONE = 0,

        [global::ProtoBuf.ProtoEnum(Name = @"MC_DRY", Value = 1)]
        MC_DRY = 1,

        [global::ProtoBuf.ProtoEnum(Name = @"MC_GAS", Value = 2)]
        MC_GAS = 2,

        [global::ProtoBuf.ProtoEnum(Name = @"MC_LIQUID", Value = 3)]
        MC_LIQUID = 3,
    }
}
