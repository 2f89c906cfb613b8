/*
 * Defines HomingManeuver_E, a two-value protobuf-net enumeration in which HOMING_MANEUVER_SIMPLE
 * is 0 and therefore also the default of an unassigned field.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower
{
    
    [global::ProtoBuf.ProtoContract(Name=@"HomingManeuver_E")]
    public enum HomingManeuver_E
    {
            
        [global::ProtoBuf.ProtoEnum(Name=@"HOMING_MANEUVER_SIMPLE", Value=0)]
        HOMING_MANEUVER_SIMPLE = 0,
            
        [global::ProtoBuf.ProtoEnum(Name=@"HOMING_MANEUVER_LOOP", Value=1)]
        HOMING_MANEUVER_LOOP = 1
    }
}
