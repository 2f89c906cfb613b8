/*
 * Defines PayloadType_E, a protobuf-net enumeration of nine command kinds numbered 1 to 9 without
 * gaps. Each ProtoEnum attribute repeats its member's name and value.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower
{
    
    [global::ProtoBuf.ProtoContract(Name=@"PayloadType_E")]
    public enum PayloadType_E
    {
            
        /// <summary>
        /// Numbering starts at 1, so default(PayloadType_E) is 0, which names no command. An
        /// unassigned PayloadType_E field therefore holds a value that matches none of these
        /// members.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"COMMAND_IDENTIFY", Value=1)]
        COMMAND_IDENTIFY = 1,
            
        [global::ProtoBuf.ProtoEnum(Name=@"COMMAND_READ", Value=2)]
        COMMAND_READ = 2,
            
        [global::ProtoBuf.ProtoEnum(Name=@"COMMAND_WRITE", Value=3)]
        COMMAND_WRITE = 3,
            
        [global::ProtoBuf.ProtoEnum(Name=@"COMMAND_PUSH", Value=4)]
        COMMAND_PUSH = 4,
            
        [global::ProtoBuf.ProtoEnum(Name=@"COMMAND_ACTION", Value=5)]
        COMMAND_ACTION = 5,
            
        [global::ProtoBuf.ProtoEnum(Name=@"COMMAND_TELEOP", Value=6)]
        COMMAND_TELEOP = 6,
            
        [global::ProtoBuf.ProtoEnum(Name=@"COMMAND_REPROG", Value=7)]
        COMMAND_REPROG = 7,
            
        [global::ProtoBuf.ProtoEnum(Name=@"COMMAND_FTRANS", Value=8)]
        COMMAND_FTRANS = 8,
            
        /// <summary>
        /// COMMAND_LOGGING at 9 is the highest payload value.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"COMMAND_LOGGING", Value=9)]
        COMMAND_LOGGING = 9
    }
}
