/*
 * Enumerates the action codes of the robotic mower protobuf model, 0 through 20 with no gaps. Each
 * ProtoEnum value equals the C# value, so the number on the wire and the number in code are the
 * same. Changing either one breaks the match with messages already produced.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower
{
    [global::ProtoBuf.ProtoContract(Name = @"Action_E")]
    public enum Action_E
    {

        /// <summary>
        /// ACT_CMD_CLEAR_LOGS holds 0, so an unset field of this type reads as this member, since
        /// there is no separate empty action.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"ACT_CMD_CLEAR_LOGS", Value = 0)]
        ACT_CMD_CLEAR_LOGS = 0,

        [global::ProtoBuf.ProtoEnum(Name = @"ACT_RESET_PIN_CODE", Value = 1)]
        ACT_RESET_PIN_CODE = 1,

        [global::ProtoBuf.ProtoEnum(Name = @"ACT_WRITE_MOTOR_DISABLE_COMMAND", Value = 2)]
        ACT_WRITE_MOTOR_DISABLE_COMMAND = 2,

        [global::ProtoBuf.ProtoEnum(Name = @"ACT_FACTORY_RESET_COMMAND", Value = 3)]
        ACT_FACTORY_RESET_COMMAND = 3,

        [global::ProtoBuf.ProtoEnum(Name = @"ACT_GARDEN_CONTROL_MODE_ENABLE_COMMAND", Value = 4)]
        ACT_GARDEN_CONTROL_MODE_ENABLE_COMMAND = 4,

        [global::ProtoBuf.ProtoEnum(Name = @"ACT_SHOWROOM_MODE_ENABLE_COMMAND", Value = 5)]
        ACT_SHOWROOM_MODE_ENABLE_COMMAND = 5,

        [global::ProtoBuf.ProtoEnum(Name = @"ACT_MANUAL_MODE_ENABLE_COMMAND", Value = 6)]
        ACT_MANUAL_MODE_ENABLE_COMMAND = 6,

        /// <summary>
        /// The external UI button members occupy 7 to 17 in one block, ending with
        /// ACT_EXTERNAL_UI_BUTTON_GO_HOME at 17, so that range tells them apart from the other
        /// actions.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"ACT_EXTERNAL_UI_BUTTON_UP", Value = 7)]
        ACT_EXTERNAL_UI_BUTTON_UP = 7,

        [global::ProtoBuf.ProtoEnum(Name = @"ACT_EXTERNAL_UI_BUTTON_DOWN", Value = 8)]
        ACT_EXTERNAL_UI_BUTTON_DOWN = 8,

        [global::ProtoBuf.ProtoEnum(Name = @"ACT_EXTERNAL_UI_BUTTON_LEFT", Value = 9)]
        ACT_EXTERNAL_UI_BUTTON_LEFT = 9,

        [global::ProtoBuf.ProtoEnum(Name = @"ACT_EXTERNAL_UI_BUTTON_RIGHT", Value = 10)]
        ACT_EXTERNAL_UI_BUTTON_RIGHT = 10,

        [global::ProtoBuf.ProtoEnum(Name = @"ACT_EXTERNAL_UI_BUTTON_SELECT", Value = 11)]
        ACT_EXTERNAL_UI_BUTTON_SELECT = 11,

        [global::ProtoBuf.ProtoEnum(Name = @"ACT_EXTERNAL_UI_BUTTON_PLAY", Value = 12)]
        ACT_EXTERNAL_UI_BUTTON_PLAY = 12,

        [global::ProtoBuf.ProtoEnum(Name = @"ACT_EXTERNAL_UI_BUTTON_MENU", Value = 13)]
        ACT_EXTERNAL_UI_BUTTON_MENU = 13,

        [global::ProtoBuf.ProtoEnum(Name = @"ACT_EXTERNAL_UI_BUTTON_BACK", Value = 14)]
        ACT_EXTERNAL_UI_BUTTON_BACK = 14,

        [global::ProtoBuf.ProtoEnum(Name = @"ACT_EXTERNAL_UI_BUTTON_AUTO", Value = 15)]
        ACT_EXTERNAL_UI_BUTTON_AUTO = 15,

        [global::ProtoBuf.ProtoEnum(Name = @"ACT_EXTERNAL_UI_BUTTON_MOW_NOW", Value = 16)]
        ACT_EXTERNAL_UI_BUTTON_MOW_NOW = 16,

        [global::ProtoBuf.ProtoEnum(Name = @"ACT_EXTERNAL_UI_BUTTON_GO_HOME", Value = 17)]
        ACT_EXTERNAL_UI_BUTTON_GO_HOME = 17,

        /// <summary>
        /// ACT_CMD_LAST is 18, but two members follow it at 19 and 20, so a bound taken from
        /// ACT_CMD_LAST leaves out the status message members.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"ACT_CMD_LAST", Value = 18)]
        ACT_CMD_LAST = 18,

        /// <summary>
        /// The two status message members differ only in their number: 19 for off and 20 for on.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"ACT_STATUS_MESSAGES_OFF", Value = 19)]
        ACT_STATUS_MESSAGES_OFF = 19,

        [global::ProtoBuf.ProtoEnum(Name = @"ACT_STATUS_MESSAGES_ON", Value = 20)]
        ACT_STATUS_MESSAGES_ON = 20,
    }
}
