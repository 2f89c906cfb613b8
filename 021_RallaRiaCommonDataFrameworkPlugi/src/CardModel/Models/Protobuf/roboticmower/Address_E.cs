/*
 * Lists the endpoint address codes of the robotic mower protobuf model, 0 to 8. UNDEFINED at 0 is
 * the value any unassigned field of this type holds.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower
{
    [global::ProtoBuf.ProtoContract(Name = @"Address_E")]
    public enum Address_E
    {

        [global::ProtoBuf.ProtoEnum(Name = @"UNDEFINED", Value = 0)]
        UNDEFINED = 0,

        [global::ProtoBuf.ProtoEnum(Name = @"VCU", Value = 1)]
        VCU = 1,

        [global::ProtoBuf.ProtoEnum(Name = @"CS", Value = 2)]
        CS = 2,

        [global::ProtoBuf.ProtoEnum(Name = @"USB_DEVICE", Value = 3)]
        USB_DEVICE = 3,

        [global::ProtoBuf.ProtoEnum(Name = @"CLOUD", Value = 4)]
        CLOUD = 4,

        [global::ProtoBuf.ProtoEnum(Name = @"GATEWAY", Value = 5)]
        GATEWAY = 5,

        [global::ProtoBuf.ProtoEnum(Name = @"WIFI_DEVICE", Value = 6)]
        WIFI_DEVICE = 6,

        [global::ProtoBuf.ProtoEnum(Name = @"BLUETOOTH_DEVICE", Value = 7)]
        BLUETOOTH_DEVICE = 7,

        /// <summary>
        /// Each wire value equals its C# value, so a new member must take an unused number, 9 or
        /// above, to keep existing messages decoding the same way.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"BROADCAST_ADDRESS", Value = 8)]
        BROADCAST_ADDRESS = 8,
    }
}
