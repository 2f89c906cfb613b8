/*
 * Declares the enumerations of the roboticmower namespace as protobuf-net contracts. ProtoContract
 * gives each enum its contract name, and ProtoEnum gives each member a name and an integer, so
 * protobuf-net can carry these types as integers in protobuf messages. The file holds only enums,
 * with no methods, shared state or required call order; other code uses them as field types. In
 * every enum here, each member's ProtoEnum Value equals its own C# constant. Some enums put a
 * none, undefined or no-error member at 0, which is what an unassigned enum field holds in C#,
 * while others such as Region_E and WeekDays_E give 0 to a real choice.
 */
using RallaRia.CommonDataFramework.ObjectModel.Utilities;
using RallaRia.CommonDataFramework.ObjectModel.RasterToolkit;
using RallaRia.CommonDataFramework.ObjectModel.StorageContainer;
using RallaRia.CommonDataFramework.ObjectModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower
{
    /// <summary>
    /// Codes run from NO_ERROR at 0 to DESTINATION_UNREACHABLE at 12 with no gaps, so any integer
    /// from 0 to 12 casts to a named member and 13 or above does not; a zero-initialised field
    /// reads as NO_ERROR.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"ProtocolError_E")]
	public enum ProtocolError_E
	{
	    [global::ProtoBuf.ProtoEnum(Name = @"NO_ERROR", Value = 0)]
	    NO_ERROR = 0,
	    [global::ProtoBuf.ProtoEnum(Name = @"UNKNOWN_CMD", Value = 1)]
	    UNKNOWN_CMD = 1,
	    [global::ProtoBuf.ProtoEnum(Name = @"UNKNOWN_KEY", Value = 2)]
	    UNKNOWN_KEY = 2,
	    [global::ProtoBuf.ProtoEnum(Name = @"DATA_UNAVAILABLE", Value = 3)]
	    DATA_UNAVAILABLE = 3,
	    [global::ProtoBuf.ProtoEnum(Name = @"CMD_CANNOT_BE_PROCESSED", Value = 4)]
	    CMD_CANNOT_BE_PROCESSED = 4,
	    [global::ProtoBuf.ProtoEnum(Name = @"BAD_LENGTH", Value = 5)]
	    BAD_LENGTH = 5,
	    [global::ProtoBuf.ProtoEnum(Name = @"FORBIDDEN", Value = 6)]
	    FORBIDDEN = 6,
	    [global::ProtoBuf.ProtoEnum(Name = @"BAD_DATA", Value = 7)]
	    BAD_DATA = 7,
	    [global::ProtoBuf.ProtoEnum(Name = @"NO_ACTUAL_DATA", Value = 8)]
	    NO_ACTUAL_DATA = 8,
	    [global::ProtoBuf.ProtoEnum(Name = @"BAD_PROTOCOL_VERSION", Value = 9)]
	    BAD_PROTOCOL_VERSION = 9,
	    [global::ProtoBuf.ProtoEnum(Name = @"MESSAGE_ALREADY_ACTIVE", Value = 10)]
	    MESSAGE_ALREADY_ACTIVE = 10,
	    [global::ProtoBuf.ProtoEnum(Name = @"UNEXPECTED_RESPONSE", Value = 11)]
	    UNEXPECTED_RESPONSE = 11,
	    [global::ProtoBuf.ProtoEnum(Name = @"DESTINATION_UNREACHABLE", Value = 12)]
	    DESTINATION_UNREACHABLE = 12
	}
    
    /// <summary>
    /// Values run 0 to 5 without gaps; RMCP_DTC_NO_DTC is 0, so a field that is never assigned
    /// reads as RMCP_DTC_NO_DTC rather than as any of the kinds from 1 to 5.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"RMCP_DTC_E")]
	public enum RMCP_DTC_E
	{
	    [global::ProtoBuf.ProtoEnum(Name = @"RMCP_DTC_NO_DTC", Value = 0)]
	    RMCP_DTC_NO_DTC = 0,
	    [global::ProtoBuf.ProtoEnum(Name = @"RMCP_DTC_LOCKOUT", Value = 1)]
	    RMCP_DTC_LOCKOUT = 1,
	    [global::ProtoBuf.ProtoEnum(Name = @"RMCP_DTC_FAULT", Value = 2)]
	    RMCP_DTC_FAULT = 2,
	    [global::ProtoBuf.ProtoEnum(Name = @"RMCP_DTC_INTERRUPT", Value = 3)]
	    RMCP_DTC_INTERRUPT = 3,
	    [global::ProtoBuf.ProtoEnum(Name = @"RMCP_DTC_EVENT", Value = 4)]
	    RMCP_DTC_EVENT = 4,
	    [global::ProtoBuf.ProtoEnum(Name = @"RMCP_DTC_INFO", Value = 5)]
	    RMCP_DTC_INFO = 5
	}
    
    /// <summary>
    /// Only two members exist, REGION_EUROPE at 0 and REGOIN_US at 1; because 0 is a real region,
    /// an unassigned field reads as REGION_EUROPE and there is no member for an absent region.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"Region_E")]
	public enum Region_E
	{
	    [global::ProtoBuf.ProtoEnum(Name = @"REGION_EUROPE", Value = 0)]
	    REGION_EUROPE = 0,
	    [global::ProtoBuf.ProtoEnum(Name = @"REGOIN_US", Value = 1)]
	    REGOIN_US = 1
	}
    
    /// <summary>
    /// RUN_DIRECTION_ALTERNATE is 0 and so is the default, with LEFT and RIGHT at 1 and 2.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"RunDirection_E")]
	public enum RunDirection_E
	{
	    [global::ProtoBuf.ProtoEnum(Name = @"RUN_DIRECTION_ALTERNATE", Value = 0)]
	    RUN_DIRECTION_ALTERNATE = 0,
	    [global::ProtoBuf.ProtoEnum(Name = @"RUN_DIRECTION_LEFT", Value = 1)]
	    RUN_DIRECTION_LEFT = 1,
	    [global::ProtoBuf.ProtoEnum(Name = @"RUN_DIRECTION_RIGHT", Value = 2)]
	    RUN_DIRECTION_RIGHT = 2
	}
    
    /// <summary>
    /// SCHEDULE_UNDEFINED takes 0, so SCHEDULE1 to SCHEDULE3 carry the same integer as the number
    /// in their names, e.g. SCHEDULE2 is 2; a 1-based schedule number casts across with no offset,
    /// and 0 gives SCHEDULE_UNDEFINED.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"ScheduleSelection_E")]
	public enum ScheduleSelection_E
	{
	    [global::ProtoBuf.ProtoEnum(Name = @"SCHEDULE_UNDEFINED", Value = 0)]
	    SCHEDULE_UNDEFINED = 0,
	    [global::ProtoBuf.ProtoEnum(Name = @"SCHEDULE1", Value = 1)]
	    SCHEDULE1 = 1,
	    [global::ProtoBuf.ProtoEnum(Name = @"SCHEDULE2", Value = 2)]
	    SCHEDULE2 = 2,
	    [global::ProtoBuf.ProtoEnum(Name = @"SCHEDULE3", Value = 3)]
	    SCHEDULE3 = 3
	}
    
    /// <summary>
    /// Values are 0, 1, 3 and 5 only; 2 and 4 have no member, so (SignalPresence_E)2 is a legal C#
    /// value that Enum.IsDefined rejects and ToString prints as "2", and a switch over the four
    /// named members does not cover it.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"SignalPresence_E")]
	public enum SignalPresence_E
	{
	    [global::ProtoBuf.ProtoEnum(Name = @"SIGNAL_NO_SIGNAL", Value = 0)]
	    SIGNAL_NO_SIGNAL = 0,
	    [global::ProtoBuf.ProtoEnum(Name = @"SIGNAL_UNDEFINED", Value = 1)]
	    SIGNAL_UNDEFINED = 1,
	    [global::ProtoBuf.ProtoEnum(Name = @"SIGNAL_INSIDE", Value = 3)]
	    SIGNAL_INSIDE = 3,
	    [global::ProtoBuf.ProtoEnum(Name = @"SIGNAL_OUTSIDE", Value = 5)]
	    SIGNAL_OUTSIDE = 5
	}
    
    /// <summary>
    /// CUP_REMOTE_AREA is 0, so an unassigned field reads as that type; there is no member meaning
    /// none, and CUP_KOA is 1.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"SpecialCupType_E")]
	public enum SpecialCupType_E
	{
	    [global::ProtoBuf.ProtoEnum(Name = @"CUP_REMOTE_AREA", Value = 0)]
	    CUP_REMOTE_AREA = 0,
	    [global::ProtoBuf.ProtoEnum(Name = @"CUP_KOA", Value = 1)]
	    CUP_KOA = 1
	}
    
    /// <summary>
    /// Values 0 to 5 with no gaps; TIME_MEANING_REMAINING at 0 is the default, and the four
    /// TIME_MEANING_NONE_ members take 2 to 5.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"TimeMeaning_E")]
	public enum TimeMeaning_E
	{
	    [global::ProtoBuf.ProtoEnum(Name = @"TIME_MEANING_REMAINING", Value = 0)]
	    TIME_MEANING_REMAINING = 0,
	    [global::ProtoBuf.ProtoEnum(Name = @"TIME_MEANING_TO_NEXT_START", Value = 1)]
	    TIME_MEANING_TO_NEXT_START = 1,
	    [global::ProtoBuf.ProtoEnum(Name = @"TIME_MEANING_NONE_FOREVER", Value = 2)]
	    TIME_MEANING_NONE_FOREVER = 2,
	    [global::ProtoBuf.ProtoEnum(Name = @"TIME_MEANING_NONE_ACTION", Value = 3)]
	    TIME_MEANING_NONE_ACTION = 3,
	    [global::ProtoBuf.ProtoEnum(Name = @"TIME_MEANING_NONE_BATTERY_CHARGE", Value = 4)]
	    TIME_MEANING_NONE_BATTERY_CHARGE = 4,
	    [global::ProtoBuf.ProtoEnum(Name = @"TIME_MEANING_NONE_FINISHED", Value = 5)]
	    TIME_MEANING_NONE_FINISHED = 5
	}
    
    /// <summary>
    /// US_OFF at 0 is the default and US_AVOID is 1.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"UltrasonicBehavior_E")]
	public enum UltrasonicBehavior_E
	{
	    [global::ProtoBuf.ProtoEnum(Name = @"US_OFF", Value = 0)]
	    US_OFF = 0,
	    [global::ProtoBuf.ProtoEnum(Name = @"US_AVOID", Value = 1)]
	    US_AVOID = 1
	}
    
    /// <summary>
    /// VEHICLE_LOCKOUT_NONE is 0 and the five lockout kinds take 1 to 5 without gaps, so any value
    /// from 1 to 5 names exactly one lockout.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"VehicleLockout_E")]
	public enum VehicleLockout_E
	{
	    [global::ProtoBuf.ProtoEnum(Name = @"VEHICLE_LOCKOUT_NONE", Value = 0)]
	    VEHICLE_LOCKOUT_NONE = 0,
	    [global::ProtoBuf.ProtoEnum(Name = @"VEHICLE_LOCKOUT_SELF_TEST", Value = 1)]
	    VEHICLE_LOCKOUT_SELF_TEST = 1,
	    [global::ProtoBuf.ProtoEnum(Name = @"VEHICLE_LOCKOUT_BLADE_MOTOR_STALL", Value = 2)]
	    VEHICLE_LOCKOUT_BLADE_MOTOR_STALL = 2,
	    [global::ProtoBuf.ProtoEnum(Name = @"VEHICLE_LOCKOUT_TILT_NO_FRONT_LIFTS", Value = 3)]
	    VEHICLE_LOCKOUT_TILT_NO_FRONT_LIFTS = 3,
	    [global::ProtoBuf.ProtoEnum(Name = @"VEHICLE_LOCKOUT_BLADE_WINDING_MISSING", Value = 4)]
	    VEHICLE_LOCKOUT_BLADE_WINDING_MISSING = 4,
	    [global::ProtoBuf.ProtoEnum(Name = @"VEHICLE_LOCKOUT_COIL_DEFECTIVE", Value = 5)]
	    VEHICLE_LOCKOUT_COIL_DEFECTIVE = 5
	}
    
    /// <summary>
    /// Levels rise one step at a time from VOLUME_LEVEL_MUTE at 0 to VOLUME_LEVEL_MAX at 5, so
    /// comparing the integers orders them, e.g. VOLUME_LEVEL_3 (3) is greater than VOLUME_LEVEL_1
    /// (1).
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"VolumeLevel_E")]
	public enum VolumeLevel_E
	{
	    [global::ProtoBuf.ProtoEnum(Name = @"VOLUME_LEVEL_MUTE", Value = 0)]
	    VOLUME_LEVEL_MUTE = 0,
	    [global::ProtoBuf.ProtoEnum(Name = @"VOLUME_LEVEL_1", Value = 1)]
	    VOLUME_LEVEL_1 = 1,
	    [global::ProtoBuf.ProtoEnum(Name = @"VOLUME_LEVEL_2", Value = 2)]
	    VOLUME_LEVEL_2 = 2,
	    [global::ProtoBuf.ProtoEnum(Name = @"VOLUME_LEVEL_3", Value = 3)]
	    VOLUME_LEVEL_3 = 3,
	    [global::ProtoBuf.ProtoEnum(Name = @"VOLUME_LEVEL_4", Value = 4)]
	    VOLUME_LEVEL_4 = 4,
	    [global::ProtoBuf.ProtoEnum(Name = @"VOLUME_LEVEL_MAX", Value = 5)]
	    VOLUME_LEVEL_MAX = 5
	}
    
    /// <summary>
    /// MONDAY is 0 and SUNDAY is 6, unlike System.DayOfWeek, where Sunday is 0 and Monday is 1. A
    /// direct cast between the two is off by one day: DayOfWeek.Monday (1) becomes TUESDAY, and
    /// DayOfWeek.Sunday (0) becomes MONDAY. Mapping a DayOfWeek value d as (d + 6) % 7 gives the
    /// matching member, e.g. Sunday 0 gives 6 and Saturday 6 gives 5.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"WeekDays_E")]
	public enum WeekDays_E
	{
	    [global::ProtoBuf.ProtoEnum(Name = @"MONDAY", Value = 0)]
	    MONDAY = 0,
	    [global::ProtoBuf.ProtoEnum(Name = @"TUESDAY", Value = 1)]
	    TUESDAY = 1,
	    [global::ProtoBuf.ProtoEnum(Name = @"WEDNESDAY", Value = 2)]
	    WEDNESDAY = 2,
	    [global::ProtoBuf.ProtoEnum(Name = @"THURSDAY", Value = 3)]
	    THURSDAY = 3,
	    [global::ProtoBuf.ProtoEnum(Name = @"FRIDAY", Value = 4)]
	    FRIDAY = 4,
	    [global::ProtoBuf.ProtoEnum(Name = @"SATURDAY", Value = 5)]
	    SATURDAY = 5,
	    [global::ProtoBuf.ProtoEnum(Name = @"SUNDAY", Value = 6)]
	    SUNDAY = 6
	}
    
    /// <summary>
    /// WAIT_IN_CS_FOREVER at 0 is the default and WAIT_IN_YARD is 1.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"WhereToWait_E")]
	public enum WhereToWait_E
	{
	    [global::ProtoBuf.ProtoEnum(Name = @"WAIT_IN_CS_FOREVER", Value = 0)]
	    WAIT_IN_CS_FOREVER = 0,
	    [global::ProtoBuf.ProtoEnum(Name = @"WAIT_IN_YARD", Value = 1)]
	    WAIT_IN_YARD = 1
	}

}
