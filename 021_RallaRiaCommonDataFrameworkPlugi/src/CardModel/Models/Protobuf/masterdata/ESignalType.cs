/*
 * Enumerates signal types for protobuf messages, with values 0 through 10 and no gaps. Every
 * ProtoEnum value equals the C# value, so casting the raw integer gives the same member the
 * serializer would.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata
{
    [global::ProtoBuf.ProtoContract(Name = @"ESignalType")]
    public enum ESignalType
    {

        /// <summary>
        /// ST_UNKNOWN is 0 and is therefore what an unset field of this type holds.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"ST_UNKNOWN", Value = 0)]
        ST_UNKNOWN = 0,

        [global::ProtoBuf.ProtoEnum(Name = @"ST_DIGITIZED", Value = 1)]
        ST_DIGITIZED = 1,

        [global::ProtoBuf.ProtoEnum(Name = @"ST_NO_DIFF", Value = 2)]
        ST_NO_DIFF = 2,

        [global::ProtoBuf.ProtoEnum(Name = @"ST_UNKNOWN_DIFF", Value = 3)]
        ST_UNKNOWN_DIFF = 3,

        [global::ProtoBuf.ProtoEnum(Name = @"ST_WAAS", Value = 4)]
        ST_WAAS = 4,

        [global::ProtoBuf.ProtoEnum(Name = @"ST_SF1", Value = 5)]
        ST_SF1 = 5,

        [global::ProtoBuf.ProtoEnum(Name = @"ST_SF2", Value = 6)]
        ST_SF2 = 6,

        [global::ProtoBuf.ProtoEnum(Name = @"ST_RTKX", Value = 7)]
        ST_RTKX = 7,

        [global::ProtoBuf.ProtoEnum(Name = @"ST_RTK", Value = 8)]
        ST_RTK = 8,

        /// <summary>
        /// ST_SF3 comes after ST_RTKX and ST_RTK, at 9, so the SF members 5, 6 and 9 do not form
        /// one contiguous range.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"ST_SF3", Value = 9)]
        ST_SF3 = 9,

        [global::ProtoBuf.ProtoEnum(Name = @"ST_SF_RTK", Value = 10)]
        ST_SF_RTK = 10,
    }
}
