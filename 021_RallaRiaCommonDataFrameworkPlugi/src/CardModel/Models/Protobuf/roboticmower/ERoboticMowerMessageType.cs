/*
 * Numbers the robotic mower message types for protobuf-net, with MT_UNKNOWN at 0 as the value of
 * any field left unassigned.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower
{
    [global::ProtoBuf.ProtoContract(Name = @"ERoboticMowerMessageType")]
    public enum ERoboticMowerMessageType
    {

        [global::ProtoBuf.ProtoEnum(Name = @"MT_UNKNOWN", Value = 0)]
        MT_UNKNOWN = 0,

        /// <summary>
        /// The two wrapper types take 1 and 2, ahead of the two remaining types at 3 and 4.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MT_RMCP_WRAPPER", Value = 1)]
        MT_RMCP_WRAPPER = 1,

        [global::ProtoBuf.ProtoEnum(Name = @"MT_TELEMETRY_WRAPPER", Value = 2)]
        MT_TELEMETRY_WRAPPER = 2,

        [global::ProtoBuf.ProtoEnum(Name = @"MT_LONESTAR", Value = 3)]
        MT_LONESTAR = 3,

        [global::ProtoBuf.ProtoEnum(Name = @"MT_NALAMKI", Value = 4)]
        MT_NALAMKI = 4,
    }
}
