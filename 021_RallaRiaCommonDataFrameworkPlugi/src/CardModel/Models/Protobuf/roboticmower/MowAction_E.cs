/*
 * Defines MowAction_E, a protobuf-net enumeration of eight actions numbered 0 to 7 without gaps.
 * Each ProtoEnum attribute repeats its member's name and value.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower
{
    [global::ProtoBuf.ProtoContract(Name=@"MowAction_E")]
    public enum MowAction_E
    {
            
        /// <summary>
        /// ACTION_UNDEFINED is 0, so default(MowAction_E) and an unassigned field hold it rather
        /// than ACTION_FAULTED or any other named action.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"ACTION_UNDEFINED", Value=0)]
        ACTION_UNDEFINED = 0,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ACTION_FAULTED", Value=1)]
        ACTION_FAULTED = 1,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ACTION_MOW", Value=2)]
        ACTION_MOW = 2,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ACTION_DOCKED", Value=3)]
        ACTION_DOCKED = 3,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ACTION_LP", Value=4)]
        ACTION_LP = 4,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ACTION_HOMING", Value=5)]
        ACTION_HOMING = 5,
            
        [global::ProtoBuf.ProtoEnum(Name=@"ACTION_PAUSED", Value=6)]
        ACTION_PAUSED = 6,
            
        /// <summary>
        /// ACTION_CUP at 7 is the highest action value.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"ACTION_CUP", Value=7)]
        ACTION_CUP = 7
    }
}
