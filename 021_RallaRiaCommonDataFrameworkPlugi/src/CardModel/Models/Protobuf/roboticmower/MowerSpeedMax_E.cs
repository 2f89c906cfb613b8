/*
 * Defines MowerSpeedMax_E for protobuf-net with four speed settings ordered 0 to 3, from
 * MOWER_SPEED_LOW to MOWER_SPEED_VERY_HIGH. A numeric comparison follows that order, and LOW is
 * the default.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower
{
    
    [global::ProtoBuf.ProtoContract(Name=@"MowerSpeedMax_E")]
    public enum MowerSpeedMax_E
    {
            
        [global::ProtoBuf.ProtoEnum(Name=@"MOWER_SPEED_LOW", Value=0)]
        MOWER_SPEED_LOW = 0,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MOWER_SPEED_MEDIUM", Value=1)]
        MOWER_SPEED_MEDIUM = 1,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MOWER_SPEED_HIGH", Value=2)]
        MOWER_SPEED_HIGH = 2,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MOWER_SPEED_VERY_HIGH", Value=3)]
        MOWER_SPEED_VERY_HIGH = 3
    }
}
