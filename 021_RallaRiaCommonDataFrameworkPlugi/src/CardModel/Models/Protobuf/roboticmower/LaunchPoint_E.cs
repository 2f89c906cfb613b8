/*
 * Defines LaunchPoint_E for protobuf-net with seven values: LP_CS at 0, LP_ONE to LP_FIVE at 1 to
 * 5 so each number matches its word, and LP_NONE at 6.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower
{
    
    [global::ProtoBuf.ProtoContract(Name=@"LaunchPoint_E")]
    public enum LaunchPoint_E
    {
            
        [global::ProtoBuf.ProtoEnum(Name=@"LP_CS", Value=0)]
        LP_CS = 0,
            
        [global::ProtoBuf.ProtoEnum(Name=@"LP_ONE", Value=1)]
        LP_ONE = 1,
            
        [global::ProtoBuf.ProtoEnum(Name=@"LP_TWO", Value=2)]
        LP_TWO = 2,
            
        [global::ProtoBuf.ProtoEnum(Name=@"LP_THREE", Value=3)]
        LP_THREE = 3,
            
        [global::ProtoBuf.ProtoEnum(Name=@"LP_FOUR", Value=4)]
        LP_FOUR = 4,
            
        [global::ProtoBuf.ProtoEnum(Name=@"LP_FIVE", Value=5)]
        LP_FIVE = 5,
            
        /// <summary>
        /// LP_NONE is 6, not 0, so default(LaunchPoint_E) is LP_CS rather than LP_NONE.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"LP_NONE", Value=6)]
        LP_NONE = 6
    }
}
