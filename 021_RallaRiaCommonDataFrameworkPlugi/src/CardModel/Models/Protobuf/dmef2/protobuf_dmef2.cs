/*
 * Declares protobuf-net enums describing positioning and motion state: differential correction
 * type, direction, position mode, fix quality, receiver version and terrain compensation, plus a
 * set of error codes. Every enum reserves 0 for an unknown member, which is also the value C#
 * gives any unset field. Several enums add an explicit error or not-available member above their
 * real states. The ProtoEnum Value of each member is its wire number, so existing numbers must not
 * shift.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.dmef2
{


    /// <summary>
    /// Contains the set of enums which describe differential types
    /// </summary>
    [ProtoBuf.ProtoContract(Name=@"EDifferentialType")]
    public enum EDifferentialType
    {

        [ProtoBuf.ProtoEnum(Name=@"DT_UNKNOWN", Value=0)]
        DT_UNKNOWN = 0,

        /// <summary>
        /// DT_NO_DIFFERENTIAL (1) is distinct from DT_UNKNOWN (0). The first states that no
        /// correction is in use, while the second means the type is not set or not known.
        /// </summary>
        [ProtoBuf.ProtoEnum(Name=@"DT_NO_DIFFERENTIAL", Value=1)]
        DT_NO_DIFFERENTIAL = 1,

        [ProtoBuf.ProtoEnum(Name=@"DT_NONJD_DIFFERENTIAL", Value=2)]
        DT_NONJD_DIFFERENTIAL = 2,

        [ProtoBuf.ProtoEnum(Name=@"DT_JD_DIFFERENTIAL", Value=3)]
        DT_JD_DIFFERENTIAL = 3,

        [ProtoBuf.ProtoEnum(Name=@"DT_WAAS_EGNOS", Value=4)]
        DT_WAAS_EGNOS = 4,

        [ProtoBuf.ProtoEnum(Name=@"DT_SF1", Value=5)]
        DT_SF1 = 5,

        [ProtoBuf.ProtoEnum(Name=@"DT_SF2", Value=6)]
        DT_SF2 = 6,

        [ProtoBuf.ProtoEnum(Name=@"DT_RTK_X", Value=7)]
        DT_RTK_X = 7,

        [ProtoBuf.ProtoEnum(Name=@"DT_RTK", Value=8)]
        DT_RTK = 8,

        [ProtoBuf.ProtoEnum(Name=@"DT_SF3", Value=9)]
        DT_SF3 = 9,

        [ProtoBuf.ProtoEnum(Name=@"DT_SF_RTK", Value=10)]
        DT_SF_RTK = 10,
    }

    /// <summary>
    /// Contains the set of enums which describe directions
    /// </summary>
    [ProtoBuf.ProtoContract(Name=@"EDirection")]
    public enum EDirection
    {

        [ProtoBuf.ProtoEnum(Name=@"DIR_UNKNOWN", Value=0)]
        DIR_UNKNOWN = 0,

        [ProtoBuf.ProtoEnum(Name=@"DIR_FORWARD", Value=1)]
        DIR_FORWARD = 1,

        [ProtoBuf.ProtoEnum(Name=@"DIR_REVERSE", Value=2)]
        DIR_REVERSE = 2,

        [ProtoBuf.ProtoEnum(Name=@"DIR_NEUTRAL", Value=3)]
        DIR_NEUTRAL = 3,

        /// <summary>
        /// DIR_ERROR is a fault state at 4, separate from DIR_NEUTRAL and from DIR_UNKNOWN at 0.
        /// </summary>
        [ProtoBuf.ProtoEnum(Name=@"DIR_ERROR", Value=4)]
        DIR_ERROR = 4,
    }

    /// <summary>
    /// Contains the set of error codes
    /// </summary>
    [ProtoBuf.ProtoContract(Name=@"EErrorCode")]
    public enum EErrorCode
    {

        [ProtoBuf.ProtoEnum(Name=@"EC_Unknown", Value=0)]
        EC_Unknown = 0,

        /// <summary>
        /// Success is EC_NoError at 1, not 0, so a result whose error code was never set reads as
        /// EC_Unknown rather than as success. Tests for success must compare with EC_NoError.
        /// </summary>
        [ProtoBuf.ProtoEnum(Name=@"EC_NoError", Value=1)]
        EC_NoError = 1,

        [ProtoBuf.ProtoEnum(Name=@"EC_EqModelMismatch", Value=2)]
        EC_EqModelMismatch = 2,

        [ProtoBuf.ProtoEnum(Name=@"EC_WorkStateNotFound", Value=3)]
        EC_WorkStateNotFound = 3,

        [ProtoBuf.ProtoEnum(Name=@"EC_WorkDataNotFound", Value=4)]
        EC_WorkDataNotFound = 4,

        [ProtoBuf.ProtoEnum(Name=@"EC_FrameNotFound", Value=5)]
        EC_FrameNotFound = 5,

        [ProtoBuf.ProtoEnum(Name=@"EC_GpsNotFound", Value=6)]
        EC_GpsNotFound = 6,

        [ProtoBuf.ProtoEnum(Name=@"EC_SessionContextNotFound", Value=7)]
        EC_SessionContextNotFound = 7,
    }

    /// <summary>
    /// Contains the set of enums which describe position modes
    /// </summary>
    [ProtoBuf.ProtoContract(Name=@"EPositionMode")]
    public enum EPositionMode
    {

        [ProtoBuf.ProtoEnum(Name=@"PM_UNKNOWN", Value=0)]
        PM_UNKNOWN = 0,

        /// <summary>
        /// PM_NO_POSITION at 1 reports that no position is available, while PM_UNKNOWN at 0 means
        /// the mode itself is unset.
        /// </summary>
        [ProtoBuf.ProtoEnum(Name=@"PM_NO_POSITION", Value=1)]
        PM_NO_POSITION = 1,

        [ProtoBuf.ProtoEnum(Name=@"PM_2D", Value=2)]
        PM_2D = 2,

        [ProtoBuf.ProtoEnum(Name=@"PM_3D", Value=3)]
        PM_3D = 3,
    }

    /// <summary>
    /// Contains the set of enums which describe qualities
    /// </summary>
    [ProtoBuf.ProtoContract(Name=@"EQuality")]
    public enum EQuality
    {

        [ProtoBuf.ProtoEnum(Name=@"Q_UNKNOWN", Value=0)]
        Q_UNKNOWN = 0,

        [ProtoBuf.ProtoEnum(Name=@"Q_NO_FIX", Value=1)]
        Q_NO_FIX = 1,

        /// <summary>
        /// Fix quality rises from Q_NO_FIX (1) through a fix without differential (2) to a
        /// differential fix (3). Q_ERROR is placed after them at 4, so a value above 3 does not
        /// mean a better fix.
        /// </summary>
        [ProtoBuf.ProtoEnum(Name=@"Q_FIX_NO_DIFFERENTIAL", Value=2)]
        Q_FIX_NO_DIFFERENTIAL = 2,

        [ProtoBuf.ProtoEnum(Name=@"Q_FIX_DIFFERENTIAL", Value=3)]
        Q_FIX_DIFFERENTIAL = 3,

        [ProtoBuf.ProtoEnum(Name=@"Q_ERROR", Value=4)]
        Q_ERROR = 4,
    }


    /// <summary>
    /// Receiver Versions
    /// </summary>
    [ProtoBuf.ProtoContract(Name=@"EReceiverVersion")]
    public enum EReceiverVersion {
        [ProtoBuf.ProtoEnum(Name="SF_UNKNOWN", Value=0)]
        SF_UNKNOWN = 0,

        /// <summary>
        /// SF_ERROR takes 1, between SF_UNKNOWN and the first receiver entry, so the receiver
        /// members start at 2 and run to SF_GEN75 at 8.
        /// </summary>
        [ProtoBuf.ProtoEnum(Name="SF_ERROR", Value=1)]
        SF_ERROR = 1,

        [ProtoBuf.ProtoEnum(Name="SF_GEN2_GEN4_PRE_ISO_TIMEDATE_FORMAT", Value=2)]
        SF_GEN2_GEN4_PRE_ISO_TIMEDATE_FORMAT = 2,

        [ProtoBuf.ProtoEnum(Name="SF_GEN4", Value=3)]
        SF_GEN4 = 3,

        [ProtoBuf.ProtoEnum(Name="SF_LOW_COST", Value=4)]
        SF_LOW_COST = 4,

        [ProtoBuf.ProtoEnum(Name="SF_GEN5", Value=5)]
        SF_GEN5 = 5,

        [ProtoBuf.ProtoEnum(Name="SF_GEN6", Value=6)]
        SF_GEN6 = 6,

        [ProtoBuf.ProtoEnum(Name="SF_GEN7", Value=7)]
        SF_GEN7 = 7,

        [ProtoBuf.ProtoEnum(Name="SF_GEN75", Value=8)]
        SF_GEN75 = 8,
    
    }

    /// <summary>
    /// Contains the set of terrain compensation modes
    /// </summary>
    [ProtoBuf.ProtoContract(Name=@"ETerrainCompensationMode")]
    public enum ETerrainCompensationMode
    {

        [ProtoBuf.ProtoEnum(Name=@"TC_UNKNOWN", Value=0)]
        TC_UNKNOWN = 0,

        /// <summary>
        /// TC_ERROR (3) and TC_NOT_AVAILABLE (4) follow the OFF and ON states, so only 1 and 2
        /// describe an actual compensation setting.
        /// </summary>
        [ProtoBuf.ProtoEnum(Name=@"TC_OFF", Value=1)]
        TC_OFF = 1,

        [ProtoBuf.ProtoEnum(Name=@"TC_ON", Value=2)]
        TC_ON = 2,

        [ProtoBuf.ProtoEnum(Name=@"TC_ERROR", Value=3)]
        TC_ERROR = 3,

        [ProtoBuf.ProtoEnum(Name=@"TC_NOT_AVAILABLE", Value=4)]
        TC_NOT_AVAILABLE = 4,
    }
}
