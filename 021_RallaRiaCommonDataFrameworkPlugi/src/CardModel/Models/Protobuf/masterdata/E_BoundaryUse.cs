/*
 * Two protobuf-mapped boundary uses: BU_Unknown at 0, which is the default of an unset field, and
 * BU_All at 1.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata
{
    [global::ProtoBuf.ProtoContract(Name = @"E_BoundaryUse")]
    public enum E_BoundaryUse
    {

        [global::ProtoBuf.ProtoEnum(Name = @"BU_Unknown", Value = 0)]
        BU_Unknown = 0,

        [global::ProtoBuf.ProtoEnum(Name = @"BU_All", Value = 1)]
        BU_All = 1,
    }
}
