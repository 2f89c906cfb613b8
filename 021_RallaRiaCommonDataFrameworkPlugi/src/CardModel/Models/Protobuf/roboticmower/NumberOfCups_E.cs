/*
 * Defines NumberOfCups_E for protobuf-net with four members, from CUP_NONE at 0 to
 * CUP_TWICE_A_WEEK at 3. They are ordered so that a higher value names a more frequent schedule.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower
{
    
    [global::ProtoBuf.ProtoContract(Name=@"NumberOfCups_E")]
    public enum NumberOfCups_E
    {
            
        [global::ProtoBuf.ProtoEnum(Name=@"CUP_NONE", Value=0)]
        CUP_NONE = 0,
            
        [global::ProtoBuf.ProtoEnum(Name=@"CUP_ONCE_IN_TWO_WEEKS", Value=1)]
        CUP_ONCE_IN_TWO_WEEKS = 1,
            
        [global::ProtoBuf.ProtoEnum(Name=@"CUP_ONCE_A_WEEK", Value=2)]
        CUP_ONCE_A_WEEK = 2,
            
        [global::ProtoBuf.ProtoEnum(Name=@"CUP_TWICE_A_WEEK", Value=3)]
        CUP_TWICE_A_WEEK = 3
    }
}
