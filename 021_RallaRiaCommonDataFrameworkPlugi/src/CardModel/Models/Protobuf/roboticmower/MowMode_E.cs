/*
 * Defines MowMode_E, a protobuf-net enumeration of nineteen modes numbered 0 to 18 without gaps.
 * Each ProtoEnum attribute repeats the member's name and value. Several modes come in pairs in
 * which the paused form takes the next number, and the test modes form a run from 12 to 16.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower
{
    
    [global::ProtoBuf.ProtoContract(Name=@"MowMode_E")]
    public enum MowMode_E
    {
            
        /// <summary>
        /// MODE_UNDEFINED is 0 and therefore default(MowMode_E); MODE_STOP is a separate value, 1.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"MODE_UNDEFINED", Value=0)]
        MODE_UNDEFINED = 0,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MODE_STOP", Value=1)]
        MODE_STOP = 1,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MODE_SCHEDULE", Value=2)]
        MODE_SCHEDULE = 2,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MODE_MOW_NOW", Value=3)]
        MODE_MOW_NOW = 3,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MODE_HOME_NOW", Value=4)]
        MODE_HOME_NOW = 4,
            
        /// <summary>
        /// Each paused mode is its running mode plus one: GARDEN_CTRL is 5 and 6, SHOW_ROOM is 7
        /// and 8, and YARD_PERIMETER is 10 and 11. MODE_MANUAL_MODE at 9 has no paused partner.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"MODE_GARDEN_CTRL", Value=5)]
        MODE_GARDEN_CTRL = 5,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MODE_GARDEN_CTRL_PAUSED", Value=6)]
        MODE_GARDEN_CTRL_PAUSED = 6,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MODE_SHOW_ROOM", Value=7)]
        MODE_SHOW_ROOM = 7,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MODE_SHOW_ROOM_PAUSED", Value=8)]
        MODE_SHOW_ROOM_PAUSED = 8,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MODE_MANUAL_MODE", Value=9)]
        MODE_MANUAL_MODE = 9,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MODE_YARD_PERIMETER", Value=10)]
        MODE_YARD_PERIMETER = 10,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MODE_YARD_PERIMETER_PAUSED", Value=11)]
        MODE_YARD_PERIMETER_PAUSED = 11,
            
        /// <summary>
        /// MODE_TEST_MODE_PLANT through MODE_TEST_MODE_ADVANCED3 occupy 12 to 16, so a range test
        /// on those bounds covers exactly the members named as test modes.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"MODE_TEST_MODE_PLANT", Value=12)]
        MODE_TEST_MODE_PLANT = 12,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MODE_TEST_MODE_INNER_CTRL", Value=13)]
        MODE_TEST_MODE_INNER_CTRL = 13,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MODE_TEST_MODE_ADVANCED1", Value=14)]
        MODE_TEST_MODE_ADVANCED1 = 14,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MODE_TEST_MODE_ADVANCED2", Value=15)]
        MODE_TEST_MODE_ADVANCED2 = 15,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MODE_TEST_MODE_ADVANCED3", Value=16)]
        MODE_TEST_MODE_ADVANCED3 = 16,
            
        [global::ProtoBuf.ProtoEnum(Name=@"MODE_STORAGE_DOCK_UNDOCK", Value=17)]
        MODE_STORAGE_DOCK_UNDOCK = 17,
            
        /// <summary>
        /// MODE_ENGINEERING at 18 is the highest mode value.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"MODE_ENGINEERING", Value=18)]
        MODE_ENGINEERING = 18
    }
}
