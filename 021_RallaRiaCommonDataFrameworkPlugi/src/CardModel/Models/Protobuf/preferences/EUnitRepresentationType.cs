/*
 * Lists the kinds of unit quantity in the preferences protobuf namespace, numbered 1 to 8, with
 * each wire value equal to its C# value.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.preferences
{
    [global::ProtoBuf.ProtoContract(Name = @"EUnitRepresentationType")]
    public enum EUnitRepresentationType
    {

        /// <summary>
        /// Numbering starts at 1, so no member holds 0, and default(EUnitRepresentationType), the
        /// value of an unassigned field, matches none of them.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"UR_Mass", Value = 1)]
        UR_Mass = 1,

        [global::ProtoBuf.ProtoEnum(Name = @"UR_Area", Value = 2)]
        UR_Area = 2,

        [global::ProtoBuf.ProtoEnum(Name = @"UR_Distance", Value = 3)]
        UR_Distance = 3,

        [global::ProtoBuf.ProtoEnum(Name = @"UR_Volume", Value = 4)]
        UR_Volume = 4,

        [global::ProtoBuf.ProtoEnum(Name = @"UR_Pressure", Value = 5)]
        UR_Pressure = 5,

        [global::ProtoBuf.ProtoEnum(Name = @"UR_Time", Value = 6)]
        UR_Time = 6,

        [global::ProtoBuf.ProtoEnum(Name = @"UR_Temperature", Value = 7)]
        UR_Temperature = 7,

        [global::ProtoBuf.ProtoEnum(Name = @"UR_Force", Value = 8)]
        UR_Force = 8,
    }
}
