/*
 * Defines MowerID_E for protobuf-net with six members whose value is one less than the digit in
 * their name, so MOWER_ID1 is 0 and MOWER_ID6 is 5.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower
{
    
    [global::ProtoBuf.ProtoContract(Name=@"MowerID_E")]
    public enum MowerID_E
    {
            
        /// <summary>
        /// Because MOWER_ID1 is 0, it is also default(MowerID_E).
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"MOWER_ID1", Value=0)]
        MOWER_ID1 = 0,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MOWER_ID2", Value=1)]
        MOWER_ID2 = 1,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MOWER_ID3", Value=2)]
        MOWER_ID3 = 2,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MOWER_ID4", Value=3)]
        MOWER_ID4 = 3,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MOWER_ID5", Value=4)]
        MOWER_ID5 = 4,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MOWER_ID6", Value=5)]
        MOWER_ID6 = 5
    }
}
