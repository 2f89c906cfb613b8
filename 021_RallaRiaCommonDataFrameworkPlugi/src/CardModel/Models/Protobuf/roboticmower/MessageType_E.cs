/*
 * Defines MessageType_E for protobuf-net with REQUEST, RESPONSE and PUSH at 1 to 3. No member is
 * 0, so default(MessageType_E) matches no name.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower
{
    [global::ProtoBuf.ProtoContract(Name=@"MessageType_E")]
    public enum MessageType_E
    {
            
        [global::ProtoBuf.ProtoEnum(Name=@"REQUEST", Value=1)]
        REQUEST = 1,
            
        [global::ProtoBuf.ProtoEnum(Name=@"RESPONSE", Value=2)]
        RESPONSE = 2,
            
        [global::ProtoBuf.ProtoEnum(Name=@"PUSH", Value=3)]
        PUSH = 3
    }
}
