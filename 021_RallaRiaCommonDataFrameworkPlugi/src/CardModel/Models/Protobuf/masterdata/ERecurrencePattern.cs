/*
 * Defines the recurrence patterns serialized by protobuf-net, numbered 0 to 4 in the order
 * declared, with each wire value equal to the C# value.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata
{
    [global::ProtoBuf.ProtoContract(Name = @"ERecurrencePattern")]
    public enum ERecurrencePattern
    {

        /// <summary>
        /// RP_NONE takes 0, the C# default, so an unassigned field of this type reads as RP_NONE.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"RP_NONE", Value = 0)]
        RP_NONE = 0,

        [global::ProtoBuf.ProtoEnum(Name = @"RP_DAILY", Value = 1)]
        RP_DAILY = 1,

        [global::ProtoBuf.ProtoEnum(Name = @"RP_WEEKLY", Value = 2)]
        RP_WEEKLY = 2,

        [global::ProtoBuf.ProtoEnum(Name = @"RP_MONTHLY", Value = 3)]
        RP_MONTHLY = 3,

        [global::ProtoBuf.ProtoEnum(Name = @"RP_YEARLY", Value = 4)]
        RP_YEARLY = 4,
    }
}
