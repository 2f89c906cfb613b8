namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.combineautounload
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.IO;
    using global::System.Xml.Serialization;
    using global::ProtoBuf;
    
    /// <summary>
    /// - 
    ///  StateInfo indicates current state, if not in an error or ending state,
    ///  and exit code, if in an error or ending state.  Primarily sent by a Follower Vehicle (FV)
    ///  that's taking machine sync from another vehicle.
    /// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"StateInfo")]
	public partial class StateInfo : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// This class lets State and exit_code both be set or both be null. A reader should test
		/// each for null rather than infer one from the other.
		/// </summary>
		private StateInfo.ECAUState? _State;
		private StateInfo.ECAUExitCode? _exit_code;
		/// <summary>
		/// An empty string is still written and differs from null, which leaves the field out of
		/// the message.
		/// </summary>
		private string _unique_tractor_ID;
		/// <summary>
		/// A plain uint with no bit names defined in this class, so directions are combined with
		/// bitwise OR by the caller. Null means the field was not sent, which is not the same as 0,
		/// a mask with no bits set.
		/// </summary>
		private uint? _nudge_acceptance_bitmask;

		/// <summary>
		/// member State -
		///  Current state (see ECAUState) - present in state messages, not terminal messages
		/// </summary>
		/// <returns>
		/// </returns>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"State", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public StateInfo.ECAUState? State
		{
			get { return _State; }
			set { _State = value; }
		}

		/// <summary>
		/// member exit_code -
		///  One of the EC_LF_EXIT_CODE's -- present in terminal messages, not state messages
		/// </summary>
		/// <returns>
		/// </returns>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"exit_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public StateInfo.ECAUExitCode? exit_code
		{
			get { return _exit_code; }
			set { _exit_code = value; }
		}

		/// <summary>
		/// member unique_tractor_ID -
		///  Serial number of the tractor
		///  Used when there are 2+ tractors on the same implement
		///  Tractor1 may broadcast byte (0), tractor2 may broadcast byte (1), etc.
		///  Only the tractor with the same serial number as the DevCore package will respond.
		/// </summary>
		/// <returns>
		/// </returns>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"unique_tractor_ID", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string unique_tractor_ID
		{
			get { return _unique_tractor_ID; }
			set { _unique_tractor_ID = value; }
		}

		/// <summary>
		/// member nudge_acceptance_bitmask -
		///  In any new_state status messages (NOT terminal messages),
		///  tractor may indicate direction it can be nudged from its current
		///  positions or state.  By default all directions are set (TURN_RIGHT | TURN_LEFT |
		///  SPEED_UP | SPEED_DOWN).  Note: the ECAUNudgeDirectionBit's definition will allow for
		///  easy addition of SPEED_HOLD, SLOW_TO_A_STOP, or other nudge direction types in the future
		/// </summary>
		/// <returns>
		/// </returns>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"nudge_acceptance_bitmask", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint? nudge_acceptance_bitmask
		{
			get { return _nudge_acceptance_bitmask; }
			set { _nudge_acceptance_bitmask = value; }
		}
		/// <summary>
		/// Keeps fields unknown to this contract so a message from a newer sender round-trips
		/// without losing them.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		
		/// <summary>
		/// - 
		/// ECAUExitCode serves nearly the exact same purpose as RecordSummary from MDC.
		/// The EC_LF_EXIT_CODE_INFO_OK exists whenever Machine Sync is terminated in a
		/// normal happy way (e.g. operator turns it off from screen, end of row encountered).
		/// 
		/// The EC_LF_EXIT_CODE_WARNING_ code's exist if there is a warning of something wrong
		/// but the system was not able to become a Leader Follower.  This could be because
		/// something needed was not setup, or a required service was not initiated or functioning
		/// properly.
		/// 
		/// The EC_LF_EXIT_CODE_ERROR_ code's exist if the report is of an error condition that
		/// occurred while the system was actively in Leader Follower mode.  E.G. leader follower
		/// was in progress and the Leader started driving too fast.
		/// 
		/// These are a superset of MDC enums from MSpec.  The 0-30ish here correspond directly with 1-31
		/// in MSpec; those descriptions follow after the MSpec list.  The goal is close correlation
		/// (esp. number/bit grouping, so that we can easily go back and forth
		///  between the two) between MDC Exit Code List
		/// and this list, most especially the first 31 codes.
		/// 
		/// Specifically, this mapping says that the EC_LF codes themselves do not indicate which
		/// vehicle / tractor, as the MSpec list seems to:
		/// 
		/// 1  EC_LF_EXIT_CODE_WARNING_AM_SETUP_WORDS_ARE_WRONG
		/// 2  EC_LF_EXIT_CODE_WARNING_PM_SETUP_WORDS_ARE_WRONG
		/// 3  EC_LF_EXIT_CODE_WARNING_AT_NOT_INTEGRATED
		/// 4  EC_LF_EXIT_CODE_ERROR_AM_NOT_IN_OPERATIONAL_ZONE
		/// 5  EC_LF_EXIT_CODE_ERROR_PM_NOT_IN_OPERATIONAL_ZONE
		/// 6  EC_LF_EXIT_CODE_UNKNOWN
		/// 7  EC_LF_EXIT_CODE_ERROR_AM_COMM_NOT_PAIRED_WITH_PM
		/// 8  EC_LF_EXIT_CODE_ERROR_PM_COMM_NOT_PAIRED_WITH_AM
		/// 9  EC_LF_EXIT_CODE_ERROR_AM_OPERATOR_NOT_PRESENT
		/// 10 EC_LF_EXIT_CODE_ERROR_PM_OPERATOR_NOT_PRESENT
		/// 11 EC_LF_EXIT_CODE_ERROR_AM_PATH_NOT_ACHIEVABLE
		/// 12 EC_LF_EXIT_CODE_ERROR_PM_AUTOTRAC_NOT_ACTIVE
		/// 13 EC_LF_EXIT_CODE_ERROR_AM_SPEED_CONTROL_NOT_ACTIVE
		/// 14	EC_LF_EXIT_CODE_ERROR_PM_SPEED_CONTROL_NOT_ACTIVE
		/// 15 EC_LF_EXIT_CODE_ERROR_AM_SPEED_OUT_OF_RANGE
		/// 16 EC_LF_EXIT_CODE_ERROR_PM_TURNING_TOO_SHARP
		/// 17 EC_LF_EXIT_CODE_ERROR_EXCESSIVE_DATA_LATENCY
		/// 18 EC_LF_EXIT_CODE_ERROR_PM_OP_ZONE_CHANGED_WHILE_ACTIVE
		/// 19 EC_LF_EXIT_CODE_ERROR_AM_HEADING_MISMATCH
		/// 20 EC_LF_EXIT_CODE_ERROR_LEADER_SPEED_CONTROL_DID_NOT_ENGAGE - in MDC list NO_ERROR_BUT_CONTINUE_MANUAL setting
		///    being ignored
		/// 21 - in MDC, the LF_EXIT_CODE UNSPECIFIED_2 was removed, and IMU/GPS enums were made separate
		/// 22 - enum moved from this column
		/// 23 - now "LEADER_SPEED_CONTROL...", explained above
		/// 24 - in MDC, LF_EXIT_CODE_ERROR_NO_OR_INVALID_HPC went from 23 to 24
		/// 25 - incorporated "LEADER_SPEED_CONTROL" into enum 20
		/// </summary>
		[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ECAUExitCode")]
		public enum ECAUExitCode
		{
			
			/// <summary>
			/// Exit codes travel as their numbers, so both ends must agree on every value here; 0
			/// to 31 each fit in one varint byte. INFO_OK is the zero value, so an exit_code
			/// explicitly set to 0 reports a normal end, unlike a null exit_code, which is not sent
			/// and reports nothing.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"EC_LF_EXIT_CODE_INFO_OK", Value=0)]
			EC_LF_EXIT_CODE_INFO_OK = 0,
			
			/// <summary>
			/// Codes 1 to 14 form the WARNING group, which lets a reader classify a code by range
			/// as well as by name.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"EC_LF_EXIT_CODE_WARNING_OFFSETS_NOT_DEFINED", Value=1)]
			EC_LF_EXIT_CODE_WARNING_OFFSETS_NOT_DEFINED = 1,
			
			[global::ProtoBuf.ProtoEnum(Name=@"EC_LF_EXIT_CODE_WARNING_AT_NOT_INTEGRATED", Value=2)]
			EC_LF_EXIT_CODE_WARNING_AT_NOT_INTEGRATED = 2,
			
			[global::ProtoBuf.ProtoEnum(Name=@"EC_LF_EXIT_CODE_WARNING_AT_NOT_READY_TO_ENABLE", Value=3)]
			EC_LF_EXIT_CODE_WARNING_AT_NOT_READY_TO_ENABLE = 3,
			
			[global::ProtoBuf.ProtoEnum(Name=@"EC_LF_EXIT_CODE_WARNING_COMM_STATE_NOT_ENABLED", Value=4)]
			EC_LF_EXIT_CODE_WARNING_COMM_STATE_NOT_ENABLED = 4,
			
			[global::ProtoBuf.ProtoEnum(Name=@"EC_LF_EXIT_CODE_WARNING_NO_FOLLOWER_GPS_FIX", Value=5)]
			EC_LF_EXIT_CODE_WARNING_NO_FOLLOWER_GPS_FIX = 5,
			
			[global::ProtoBuf.ProtoEnum(Name=@"EC_LF_EXIT_CODE_WARNING_NO_ACTIVATION", Value=6)]
			EC_LF_EXIT_CODE_WARNING_NO_ACTIVATION = 6,
			
			[global::ProtoBuf.ProtoEnum(Name=@"EC_LF_EXIT_CODE_WARNING_FOLLOWER_SETUP_INCOMPLETE", Value=7)]
			EC_LF_EXIT_CODE_WARNING_FOLLOWER_SETUP_INCOMPLETE = 7,
			
			[global::ProtoBuf.ProtoEnum(Name=@"EC_LF_EXIT_CODE_WARNING_LEADER_SETUP_INCOMPLETE", Value=8)]
			EC_LF_EXIT_CODE_WARNING_LEADER_SETUP_INCOMPLETE = 8,
			
			[global::ProtoBuf.ProtoEnum(Name=@"EC_LF_EXIT_CODE_WARNING_AT_NOT_ENABLED", Value=9)]
			EC_LF_EXIT_CODE_WARNING_AT_NOT_ENABLED = 9,
			
			[global::ProtoBuf.ProtoEnum(Name=@"EC_LF_EXIT_CODE_WARNING_WAITING_FOR_USER_RESUME", Value=10)]
			EC_LF_EXIT_CODE_WARNING_WAITING_FOR_USER_RESUME = 10,
			
			[global::ProtoBuf.ProtoEnum(Name=@"EC_LF_EXIT_CODE_WARNING_MACHINESYNC_NOT_ENABLED", Value=11)]
			EC_LF_EXIT_CODE_WARNING_MACHINESYNC_NOT_ENABLED = 11,
			
			[global::ProtoBuf.ProtoEnum(Name=@"EC_LF_EXIT_CODE_WARNING_COMM_NOT_CONFIGURED", Value=12)]
			EC_LF_EXIT_CODE_WARNING_COMM_NOT_CONFIGURED = 12,
			
			[global::ProtoBuf.ProtoEnum(Name=@"EC_LF_EXIT_CODE_WARNING_ROLE_NOT_FOLLOWER", Value=13)]
			EC_LF_EXIT_CODE_WARNING_ROLE_NOT_FOLLOWER = 13,
			
			[global::ProtoBuf.ProtoEnum(Name=@"EC_LF_EXIT_CODE_WARNING_WAITING_FOR_USER_ENABLE", Value=14)]
			EC_LF_EXIT_CODE_WARNING_WAITING_FOR_USER_ENABLE = 14,
			
			/// <summary>
			/// From 15 up to 30 the codes form the ERROR group; a new code placed inside either
			/// group's range would change which group a range check puts it in.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"EC_LF_EXIT_CODE_ERROR_NOT_IN_OPERATIONAL_ZONE", Value=15)]
			EC_LF_EXIT_CODE_ERROR_NOT_IN_OPERATIONAL_ZONE = 15,
			
			[global::ProtoBuf.ProtoEnum(Name=@"EC_LF_EXIT_CODE_ERROR_COMM_NOT_PAIRED_WITH_LEADER", Value=16)]
			EC_LF_EXIT_CODE_ERROR_COMM_NOT_PAIRED_WITH_LEADER = 16,
			
			[global::ProtoBuf.ProtoEnum(Name=@"EC_LF_EXIT_CODE_ERROR_OPERATOR_NOT_PRESENT", Value=17)]
			EC_LF_EXIT_CODE_ERROR_OPERATOR_NOT_PRESENT = 17,
			
			[global::ProtoBuf.ProtoEnum(Name=@"EC_LF_EXIT_CODE_ERROR_PATH_NOT_ACHIEVABLE", Value=18)]
			EC_LF_EXIT_CODE_ERROR_PATH_NOT_ACHIEVABLE = 18,
			
			[global::ProtoBuf.ProtoEnum(Name=@"EC_LF_EXIT_CODE_ERROR_AUTOTRAC_NOT_ACTIVE", Value=19)]
			EC_LF_EXIT_CODE_ERROR_AUTOTRAC_NOT_ACTIVE = 19,
			
			[global::ProtoBuf.ProtoEnum(Name=@"EC_LF_EXIT_CODE_ERROR_SPEED_CONTROL_NOT_ACTIVE", Value=20)]
			EC_LF_EXIT_CODE_ERROR_SPEED_CONTROL_NOT_ACTIVE = 20,
			
			[global::ProtoBuf.ProtoEnum(Name=@"EC_LF_EXIT_CODE_ERROR_LEADER_SPEED_OUT_OF_RANGE", Value=21)]
			EC_LF_EXIT_CODE_ERROR_LEADER_SPEED_OUT_OF_RANGE = 21,
			
			[global::ProtoBuf.ProtoEnum(Name=@"EC_LF_EXIT_CODE_ERROR_LEADER_TURNING_TOO_SHARP", Value=22)]
			EC_LF_EXIT_CODE_ERROR_LEADER_TURNING_TOO_SHARP = 22,
			
			[global::ProtoBuf.ProtoEnum(Name=@"EC_LF_EXIT_CODE_ERROR_EXCESSIVE_DATA_LATENCY", Value=23)]
			EC_LF_EXIT_CODE_ERROR_EXCESSIVE_DATA_LATENCY = 23,
			
			[global::ProtoBuf.ProtoEnum(Name=@"EC_LF_EXIT_CODE_ERROR_OP_ZONE_CHANGED_WHILE_ACTIVE", Value=24)]
			EC_LF_EXIT_CODE_ERROR_OP_ZONE_CHANGED_WHILE_ACTIVE = 24,
			
			[global::ProtoBuf.ProtoEnum(Name=@"EC_LF_EXIT_CODE_ERROR_HEADING_MISMATCH", Value=25)]
			EC_LF_EXIT_CODE_ERROR_HEADING_MISMATCH = 25,
			
			[global::ProtoBuf.ProtoEnum(Name=@"EC_LF_EXIT_CODE_ERROR_SPEED_CONTROL_NOT_READY", Value=26)]
			EC_LF_EXIT_CODE_ERROR_SPEED_CONTROL_NOT_READY = 26,
			
			[global::ProtoBuf.ProtoEnum(Name=@"EC_LF_EXIT_CODE_ERROR_NO_LEADER_GPS_FIX", Value=27)]
			EC_LF_EXIT_CODE_ERROR_NO_LEADER_GPS_FIX = 27,
			
			[global::ProtoBuf.ProtoEnum(Name=@"EC_LF_EXIT_CODE_ERROR_RELATIVE_GPS_ACCURACY_BAD", Value=28)]
			EC_LF_EXIT_CODE_ERROR_RELATIVE_GPS_ACCURACY_BAD = 28,
			
			[global::ProtoBuf.ProtoEnum(Name=@"EC_LF_EXIT_CODE_ERROR_NO_OR_INVALID_HPC", Value=29)]
			EC_LF_EXIT_CODE_ERROR_NO_OR_INVALID_HPC = 29,
			
			[global::ProtoBuf.ProtoEnum(Name=@"EC_LF_EXIT_CODE_ERROR_SPEED_CONTROL_DID_NOT_ENGAGE", Value=30)]
			EC_LF_EXIT_CODE_ERROR_SPEED_CONTROL_DID_NOT_ENGAGE = 30,
			
			/// <summary>
			/// UNKNOWN sits at 31, after the last error. A new code needs a number of its own,
			/// because reusing or shifting 31 changes what existing peers decode.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"EC_LF_EXIT_CODE_UNKNOWN", Value=31)]
			EC_LF_EXIT_CODE_UNKNOWN = 31
		}
		
		/// <summary>
		/// State values run from OFF at 0 to ERROR at 6 and are sent as those numbers. Reordering
		/// the members without keeping their values would make peers misread every state.
		/// </summary>
		[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ECAUState")]
		public enum ECAUState
		{
			
			/// <summary>
			/// OFF is the zero value, so a State explicitly set to OFF is written as 0 and differs
			/// from a null State, which is omitted.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"S_LEADER_FOLLOWER_STATE_OFF", Value=0)]
			S_LEADER_FOLLOWER_STATE_OFF = 0,
			
			[global::ProtoBuf.ProtoEnum(Name=@"S_LEADER_FOLLOWER_STATE_ENABLING", Value=1)]
			S_LEADER_FOLLOWER_STATE_ENABLING = 1,
			
			[global::ProtoBuf.ProtoEnum(Name=@"S_LEADER_FOLLOWER_STATE_NOT_READY", Value=2)]
			S_LEADER_FOLLOWER_STATE_NOT_READY = 2,
			
			[global::ProtoBuf.ProtoEnum(Name=@"S_LEADER_FOLLOWER_STATE_READY", Value=3)]
			S_LEADER_FOLLOWER_STATE_READY = 3,
			
			[global::ProtoBuf.ProtoEnum(Name=@"S_LEADER_FOLLOWER_STATE_ACQUIRING", Value=4)]
			S_LEADER_FOLLOWER_STATE_ACQUIRING = 4,
			
			[global::ProtoBuf.ProtoEnum(Name=@"S_LEADER_FOLLOWER_STATE_TRACKING", Value=5)]
			S_LEADER_FOLLOWER_STATE_TRACKING = 5,
			
			/// <summary>
			/// ERROR names the state only; the reason for it travels separately in exit_code.
			/// </summary>
			[global::ProtoBuf.ProtoEnum(Name=@"S_LEADER_FOLLOWER_STATE_ERROR", Value=6)]
			S_LEADER_FOLLOWER_STATE_ERROR = 6
		}
		
	}
}
