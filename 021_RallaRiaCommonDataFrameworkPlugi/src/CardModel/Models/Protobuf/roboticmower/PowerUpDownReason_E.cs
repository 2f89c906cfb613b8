/*
 * Defines PowerUpDownReason_E for protobuf-net with six reasons numbered 0 to 5 without gaps. Each
 * ProtoEnum attribute repeats its member's name and value.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower
{
    [global::ProtoBuf.ProtoContract(Name=@"PowerUpDownReason_E")]
    public enum PowerUpDownReason_E
    {
            
        /// <summary>
        /// PDR_NONE is 0, so default(PowerUpDownReason_E) and an unassigned field hold PDR_NONE.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"PDR_NONE", Value=0)]
        PDR_NONE = 0,
            
        [global::ProtoBuf.ProtoEnum(Name=@"PDR_POWER_SWITCH", Value=1)]
        PDR_POWER_SWITCH = 1,
            
        [global::ProtoBuf.ProtoEnum(Name=@"PDR_CRITICAL_BATTERY_CHARGE", Value=2)]
        PDR_CRITICAL_BATTERY_CHARGE = 2,
            
        /// <summary>
        /// The two timeout reasons sit next to each other at 3 and 4.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"PDR_FAULT_TIMEOUT", Value=3)]
        PDR_FAULT_TIMEOUT = 3,
            
        [global::ProtoBuf.ProtoEnum(Name=@"PDR_FINISHED_TIMEOUT", Value=4)]
        PDR_FINISHED_TIMEOUT = 4,
            
        [global::ProtoBuf.ProtoEnum(Name=@"PDR_BATTERY_STORAGE", Value=5)]
        PDR_BATTERY_STORAGE = 5
    }
}
