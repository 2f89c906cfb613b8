/*
 * Defines Events_E, the enumeration protobuf-net uses to map event codes 0 through 38 to named
 * members. The values have no gaps. Each member's ProtoEnum attribute repeats the member's own
 * name and number, which ties the schema name and the serialized integer to that member. Protobuf
 * writes an enum as its integer, not its text. So the numbers here, not the names, decide what
 * data already sent or stored means.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower
{
    /// <summary>
    /// Events_E is the name protobuf-net uses for this type in schema text it produces. Renaming
    /// the C# type does not change that name unless this attribute is edited as well.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"Events_E")]
    public enum Events_E
    {
            
        /// <summary>
        /// default(Events_E) is 0, so an Events_E field that is never assigned holds
        /// EVENT_NO_EVENT.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"EVENT_NO_EVENT", Value=0)]
        EVENT_NO_EVENT = 0,
            
        /// <summary>
        /// Members 1 through 4 share the EVENT_NAV_ prefix. The enum has no nesting or flags, so
        /// that grouping exists only in the names and numbers.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"EVENT_NAV_HOMING", Value=1)]
        EVENT_NAV_HOMING = 1,
            
        [global::ProtoBuf.ProtoEnum(Name=@"EVENT_NAV_SPIRALING", Value=2)]
        EVENT_NAV_SPIRALING = 2,
            
        [global::ProtoBuf.ProtoEnum(Name=@"EVENT_NAV_KOA_ESCAPE", Value=3)]
        EVENT_NAV_KOA_ESCAPE = 3,
            
        [global::ProtoBuf.ProtoEnum(Name=@"EVENT_NAV_FIND_INNER_LOOP_AGAIN", Value=4)]
        EVENT_NAV_FIND_INNER_LOOP_AGAIN = 4,
            
        /// <summary>
        /// The EVENT_EXC_ prefix starts here at 5 and runs to 25, but it is not one contiguous
        /// range. Values 26 and 31 use EVENT_BUS_, and EXC members resume at 27, at 28 to 30 and at
        /// 32 to 38. A range check on 5..25 would miss the later EXC codes.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"EVENT_EXC_AVOID_BUMP_ULTRASONIC", Value=5)]
        EVENT_EXC_AVOID_BUMP_ULTRASONIC = 5,
            
        [global::ProtoBuf.ProtoEnum(Name=@"EVENT_EXC_AVOID_BUMP_SIGNATURE", Value=6)]
        EVENT_EXC_AVOID_BUMP_SIGNATURE = 6,
            
        [global::ProtoBuf.ProtoEnum(Name=@"EVENT_EXC_AVOID_BUMP_PUSH", Value=7)]
        EVENT_EXC_AVOID_BUMP_PUSH = 7,
            
        [global::ProtoBuf.ProtoEnum(Name=@"EVENT_EXC_AVOID_LIFT_REAR", Value=8)]
        EVENT_EXC_AVOID_LIFT_REAR = 8,
            
        [global::ProtoBuf.ProtoEnum(Name=@"EVENT_EXC_AVOID_LIFT_FRONT", Value=9)]
        EVENT_EXC_AVOID_LIFT_FRONT = 9,
            
        [global::ProtoBuf.ProtoEnum(Name=@"EVENT_EXC_AVOID_LIFT_LEFT", Value=10)]
        EVENT_EXC_AVOID_LIFT_LEFT = 10,
            
        [global::ProtoBuf.ProtoEnum(Name=@"EVENT_EXC_AVOID_LIFT_SINGLE_CASTER_LEFT", Value=11)]
        EVENT_EXC_AVOID_LIFT_SINGLE_CASTER_LEFT = 11,
            
        [global::ProtoBuf.ProtoEnum(Name=@"EVENT_EXC_AVOID_LIFT_RIGHT", Value=12)]
        EVENT_EXC_AVOID_LIFT_RIGHT = 12,
            
        [global::ProtoBuf.ProtoEnum(Name=@"EVENT_EXC_AVOID_LIFT_SINGLE_CASTER_RIGHT", Value=13)]
        EVENT_EXC_AVOID_LIFT_SINGLE_CASTER_RIGHT = 13,
            
        [global::ProtoBuf.ProtoEnum(Name=@"EVENT_EXC_AVOID_TILT_FRONT", Value=14)]
        EVENT_EXC_AVOID_TILT_FRONT = 14,
            
        [global::ProtoBuf.ProtoEnum(Name=@"EVENT_EXC_AVOID_TILT_REAR", Value=15)]
        EVENT_EXC_AVOID_TILT_REAR = 15,
            
        [global::ProtoBuf.ProtoEnum(Name=@"EVENT_EXC_AVOID_TILT_LEFT", Value=16)]
        EVENT_EXC_AVOID_TILT_LEFT = 16,
            
        [global::ProtoBuf.ProtoEnum(Name=@"EVENT_EXC_AVOID_TILT_RIGHT", Value=17)]
        EVENT_EXC_AVOID_TILT_RIGHT = 17,
            
        [global::ProtoBuf.ProtoEnum(Name=@"EVENT_EXC_AVOID_TOUCH", Value=18)]
        EVENT_EXC_AVOID_TOUCH = 18,
            
        [global::ProtoBuf.ProtoEnum(Name=@"EVENT_EXC_DETECT_TOUCH", Value=19)]
        EVENT_EXC_DETECT_TOUCH = 19,
            
        [global::ProtoBuf.ProtoEnum(Name=@"EVENT_EXC_WAIT_FOR_BOUNDARY", Value=20)]
        EVENT_EXC_WAIT_FOR_BOUNDARY = 20,
            
        [global::ProtoBuf.ProtoEnum(Name=@"EVENT_EXC_STILL_OUT_OF_BOUNDARY", Value=21)]
        EVENT_EXC_STILL_OUT_OF_BOUNDARY = 21,
            
        [global::ProtoBuf.ProtoEnum(Name=@"EVENT_EXC_STILL_STOPPED", Value=22)]
        EVENT_EXC_STILL_STOPPED = 22,
            
        [global::ProtoBuf.ProtoEnum(Name=@"EVENT_EXC_STILL_LIFTED", Value=23)]
        EVENT_EXC_STILL_LIFTED = 23,
            
        [global::ProtoBuf.ProtoEnum(Name=@"EVENT_EXC_STILL_TILTED", Value=24)]
        EVENT_EXC_STILL_TILTED = 24,
            
        [global::ProtoBuf.ProtoEnum(Name=@"EVENT_EXC_STILL_TOUCHED", Value=25)]
        EVENT_EXC_STILL_TOUCHED = 25,
            
        /// <summary>
        /// Every value is written out explicitly, so adding members elsewhere cannot move this one.
        /// Changing 26 would make data already serialized with 26 read as a different member.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"EVENT_BUS_START_ON_GUIDE_LOOP", Value=26)]
        EVENT_BUS_START_ON_GUIDE_LOOP = 26,
            
        [global::ProtoBuf.ProtoEnum(Name=@"EVENT_EXC_WAIT_FOR_GUIDE_LOOP", Value=27)]
        EVENT_EXC_WAIT_FOR_GUIDE_LOOP = 27,
            
        [global::ProtoBuf.ProtoEnum(Name=@"EVENT_EXC_STILL_SENSOR_FAIL", Value=28)]
        EVENT_EXC_STILL_SENSOR_FAIL = 28,
            
        [global::ProtoBuf.ProtoEnum(Name=@"EVENT_EXC_STILL_SENSOR_COMM_FAIL", Value=29)]
        EVENT_EXC_STILL_SENSOR_COMM_FAIL = 29,
            
        [global::ProtoBuf.ProtoEnum(Name=@"EVENT_EXC_WAIT_FOR_SENSOR", Value=30)]
        EVENT_EXC_WAIT_FOR_SENSOR = 30,
            
        [global::ProtoBuf.ProtoEnum(Name=@"EVENT_BUS_START_OUTSIDE_BW", Value=31)]
        EVENT_BUS_START_OUTSIDE_BW = 31,
            
        /// <summary>
        /// The digit 7 belongs to the name; this member's wire value is 32.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"EVENT_EXC_IN_DEAD_LOCK7", Value=32)]
        EVENT_EXC_IN_DEAD_LOCK7 = 32,
            
        /// <summary>
        /// EVENT_EXC_AVOID_BUMP_FLEX takes 33, apart from the other AVOID_BUMP members at 5 to 7,
        /// so the bump events do not form one range.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"EVENT_EXC_AVOID_BUMP_FLEX", Value=33)]
        EVENT_EXC_AVOID_BUMP_FLEX = 33,
            
        [global::ProtoBuf.ProtoEnum(Name=@"EVENT_EXC_DETECT_STUCK", Value=34)]
        EVENT_EXC_DETECT_STUCK = 34,
            
        [global::ProtoBuf.ProtoEnum(Name=@"EVENT_EXC_KEYPRESS", Value=35)]
        EVENT_EXC_KEYPRESS = 35,
            
        [global::ProtoBuf.ProtoEnum(Name=@"EVENT_EXC_STOP_BUTTON", Value=36)]
        EVENT_EXC_STOP_BUTTON = 36,
            
        [global::ProtoBuf.ProtoEnum(Name=@"EVENT_EXC_AVOID_RAMP_LEFT", Value=37)]
        EVENT_EXC_AVOID_RAMP_LEFT = 37,
            
        /// <summary>
        /// At 38 this is the highest value. A cast such as (Events_E)39 still compiles and yields a
        /// value with no named member, which ToString prints as the bare number.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"EVENT_EXC_AVOID_RAMP_RIGHT", Value=38)]
        EVENT_EXC_AVOID_RAMP_RIGHT = 38
    }
}
