/*
 * Three corridor dock leave modes for protobuf messages: LEAVE_NORMAL at 0, the value of an
 * unassigned field, then LEAVE_BACK_TO_LEFT at 1 and LEAVE_BACK_TO_RIGHT at 2.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower
{
    [global::ProtoBuf.ProtoContract(Name = @"CorridorDockBackup_E")]
    public enum CorridorDockBackup_E
    {

        [global::ProtoBuf.ProtoEnum(Name = @"LEAVE_NORMAL", Value = 0)]
        LEAVE_NORMAL = 0,

        [global::ProtoBuf.ProtoEnum(Name = @"LEAVE_BACK_TO_LEFT", Value = 1)]
        LEAVE_BACK_TO_LEFT = 1,

        [global::ProtoBuf.ProtoEnum(Name = @"LEAVE_BACK_TO_RIGHT", Value = 2)]
        LEAVE_BACK_TO_RIGHT = 2,
    }
}
