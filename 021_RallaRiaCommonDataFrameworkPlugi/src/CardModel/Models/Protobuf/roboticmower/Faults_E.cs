/*
 * Defines Faults_E, the protobuf-net enumeration that maps fault codes 0 through 46 to named
 * members. Each ProtoEnum attribute repeats the member's name and integer. The values have no
 * gaps, and ten of them belong to members named F_LEGACY_1 to F_LEGACY_10, spread among the others
 * rather than grouped at the end. Protobuf writes only the integer, so the numbers, not the names,
 * are what must stay fixed for data already stored or sent.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower
{
    
    /// <summary>
    /// Faults_E is the name protobuf-net uses for this type in schema text it produces, independent
    /// of the C# identifier.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"Faults_E")]
    public enum Faults_E
    {
            
        /// <summary>
        /// F_NO_FAULT_0 is 0, as is default(Faults_E), so a Faults_E field that is never assigned
        /// holds this member.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"F_NO_FAULT_0", Value=0)]
        F_NO_FAULT_0 = 0,
            
        [global::ProtoBuf.ProtoEnum(Name=@"F_MOWER_LIFTED", Value=1)]
        F_MOWER_LIFTED = 1,
            
        [global::ProtoBuf.ProtoEnum(Name=@"F_MOWER_TILTED", Value=2)]
        F_MOWER_TILTED = 2,
            
        [global::ProtoBuf.ProtoEnum(Name=@"F_STOP_SWITCH_ACTIVATED", Value=3)]
        F_STOP_SWITCH_ACTIVATED = 3,
            
        [global::ProtoBuf.ProtoEnum(Name=@"F_INVALID_SW_VERSION", Value=4)]
        F_INVALID_SW_VERSION = 4,
            
        /// <summary>
        /// F_LEGACY_1 holds value 5. Each value is explicit, so removing such a member would not
        /// renumber the rest; it would leave integer 5 without a name.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"F_LEGACY_1", Value=5)]
        F_LEGACY_1 = 5,
            
        [global::ProtoBuf.ProtoEnum(Name=@"F_MOWER_OUTSIDE_BOUNDARY", Value=6)]
        F_MOWER_OUTSIDE_BOUNDARY = 6,
            
        [global::ProtoBuf.ProtoEnum(Name=@"F_3AFSB_MISSING", Value=7)]
        F_3AFSB_MISSING = 7,
            
        /// <summary>
        /// Left and right traction faults differ by 4: overcurrent is 8 and 12, underspeed is 11
        /// and 15. This offset does not hold for the traction controller faults at 33 and 34.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"F_LEFT_TRACTION_MOTOR_OVERCURRENT", Value=8)]
        F_LEFT_TRACTION_MOTOR_OVERCURRENT = 8,
            
        [global::ProtoBuf.ProtoEnum(Name=@"F_LEGACY_2", Value=9)]
        F_LEGACY_2 = 9,
            
        [global::ProtoBuf.ProtoEnum(Name=@"F_LEGACY_3", Value=10)]
        F_LEGACY_3 = 10,
            
        [global::ProtoBuf.ProtoEnum(Name=@"F_LEFT_TRACTION_MOTOR_UNDERSPEED", Value=11)]
        F_LEFT_TRACTION_MOTOR_UNDERSPEED = 11,
            
        [global::ProtoBuf.ProtoEnum(Name=@"F_RIGHT_TRACTION_MOTOR_OVERCURRENT", Value=12)]
        F_RIGHT_TRACTION_MOTOR_OVERCURRENT = 12,
            
        [global::ProtoBuf.ProtoEnum(Name=@"F_LEGACY_4", Value=13)]
        F_LEGACY_4 = 13,
            
        [global::ProtoBuf.ProtoEnum(Name=@"F_LEGACY_5", Value=14)]
        F_LEGACY_5 = 14,
            
        [global::ProtoBuf.ProtoEnum(Name=@"F_RIGHT_TRACTION_MOTOR_UNDERSPEED", Value=15)]
        F_RIGHT_TRACTION_MOTOR_UNDERSPEED = 15,
            
        /// <summary>
        /// Blade motor faults occupy 16, 18 and 19, with F_LEGACY_6 at 17 between overcurrent and
        /// overspeed.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"F_BLADE_MOTOR_OVERCURRENT", Value=16)]
        F_BLADE_MOTOR_OVERCURRENT = 16,
            
        [global::ProtoBuf.ProtoEnum(Name=@"F_LEGACY_6", Value=17)]
        F_LEGACY_6 = 17,
            
        [global::ProtoBuf.ProtoEnum(Name=@"F_BLADE_MOTOR_OVERSPEED", Value=18)]
        F_BLADE_MOTOR_OVERSPEED = 18,
            
        [global::ProtoBuf.ProtoEnum(Name=@"F_BLADE_MOTOR_UNDERSPEED", Value=19)]
        F_BLADE_MOTOR_UNDERSPEED = 19,
            
        [global::ProtoBuf.ProtoEnum(Name=@"F_BATTERY_CRITICALLY_LOW", Value=20)]
        F_BATTERY_CRITICALLY_LOW = 20,
            
        [global::ProtoBuf.ProtoEnum(Name=@"F_BATTERY_COMM_FAILURE", Value=21)]
        F_BATTERY_COMM_FAILURE = 21,
            
        [global::ProtoBuf.ProtoEnum(Name=@"F_MOWER_STUCK", Value=22)]
        F_MOWER_STUCK = 22,
            
        [global::ProtoBuf.ProtoEnum(Name=@"F_MICRO_TEMP_HIGH", Value=23)]
        F_MICRO_TEMP_HIGH = 23,
            
        [global::ProtoBuf.ProtoEnum(Name=@"F_REAR_HANDLE_TOUCHED", Value=24)]
        F_REAR_HANDLE_TOUCHED = 24,
            
        [global::ProtoBuf.ProtoEnum(Name=@"F_LEGACY_7", Value=25)]
        F_LEGACY_7 = 25,
            
        [global::ProtoBuf.ProtoEnum(Name=@"F_LEGACY_8", Value=26)]
        F_LEGACY_8 = 26,
            
        [global::ProtoBuf.ProtoEnum(Name=@"F_LIFT_SENSOR_FAILURE", Value=27)]
        F_LIFT_SENSOR_FAILURE = 27,
            
        [global::ProtoBuf.ProtoEnum(Name=@"F_SELF_TEST_FAILURE", Value=28)]
        F_SELF_TEST_FAILURE = 28,
            
        [global::ProtoBuf.ProtoEnum(Name=@"F_MOWER_OVERCURRENT", Value=29)]
        F_MOWER_OVERCURRENT = 29,
            
        [global::ProtoBuf.ProtoEnum(Name=@"F_LEGACY_9", Value=30)]
        F_LEGACY_9 = 30,
            
        [global::ProtoBuf.ProtoEnum(Name=@"F_LEGACY_10", Value=31)]
        F_LEGACY_10 = 31,
            
        [global::ProtoBuf.ProtoEnum(Name=@"F_DISCHARGE_FET_CLOSED", Value=32)]
        F_DISCHARGE_FET_CLOSED = 32,
            
        /// <summary>
        /// The three controller faults sit side by side at 33 to 35, in the order left, right,
        /// blade.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"F_LEFT_TRACTION_CONTROLLER", Value=33)]
        F_LEFT_TRACTION_CONTROLLER = 33,
            
        [global::ProtoBuf.ProtoEnum(Name=@"F_RIGHT_TRACTION_CONTROLLER", Value=34)]
        F_RIGHT_TRACTION_CONTROLLER = 34,
            
        [global::ProtoBuf.ProtoEnum(Name=@"F_BLADE_TRACTION_CONTROLLER", Value=35)]
        F_BLADE_TRACTION_CONTROLLER = 35,
            
        [global::ProtoBuf.ProtoEnum(Name=@"F_CHARGING_IN_YARD", Value=36)]
        F_CHARGING_IN_YARD = 36,
            
        [global::ProtoBuf.ProtoEnum(Name=@"F_KEYPAD_DURING_OPERATION", Value=37)]
        F_KEYPAD_DURING_OPERATION = 37,
            
        /// <summary>
        /// The bump faults 38 to 40 have names like EVENT_EXC_AVOID_BUMP_ULTRASONIC, _SIGNATURE and
        /// _PUSH in Events_E, but those sit at 5 to 7. Casting the integer from one enum to the
        /// other would therefore land on an unrelated member; for example, 38 is
        /// EVENT_EXC_AVOID_RAMP_RIGHT in Events_E.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"F_BUMP_ULTRASONIC", Value=38)]
        F_BUMP_ULTRASONIC = 38,
            
        [global::ProtoBuf.ProtoEnum(Name=@"F_BUMP_SIGNATURE", Value=39)]
        F_BUMP_SIGNATURE = 39,
            
        [global::ProtoBuf.ProtoEnum(Name=@"F_BUMP_PUSH", Value=40)]
        F_BUMP_PUSH = 40,
            
        [global::ProtoBuf.ProtoEnum(Name=@"F_OBSTACLE_IN_WAY", Value=41)]
        F_OBSTACLE_IN_WAY = 41,
            
        [global::ProtoBuf.ProtoEnum(Name=@"F_CPLD_FAILURE", Value=42)]
        F_CPLD_FAILURE = 42,
            
        [global::ProtoBuf.ProtoEnum(Name=@"F_MOWER_INVERTED", Value=43)]
        F_MOWER_INVERTED = 43,
            
        [global::ProtoBuf.ProtoEnum(Name=@"F_3AFSB_ACCEL_FAILURE", Value=44)]
        F_3AFSB_ACCEL_FAILURE = 44,
            
        /// <summary>
        /// F_BUMP_FLEX is 45, split from the other bump faults at 38 to 40, just as
        /// EVENT_EXC_AVOID_BUMP_FLEX is split from its group in Events_E.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"F_BUMP_FLEX", Value=45)]
        F_BUMP_FLEX = 45,
            
        /// <summary>
        /// At 46 this is the highest fault value; any larger integer cast to Faults_E has no named
        /// member.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name=@"F_MANUAL_MODE_TERMINATED", Value=46)]
        F_MANUAL_MODE_TERMINATED = 46
    }
}
