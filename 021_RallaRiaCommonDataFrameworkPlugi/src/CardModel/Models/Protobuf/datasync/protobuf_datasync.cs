/*
 * Declares three protobuf-net enums for datasync messages: why a machine's work status changed,
 * how a machine list is ordered, and the format of supplementary data. Each one reserves 0 for its
 * unknown or default member.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.datasync
{
    /// <summary>
    /// Contains the set of enums which describe set of possible reasons for the current status reason
    /// of the machine's participation in a work
    /// </summary>
    [ProtoBuf.ProtoContract(Name=@"ECurrentWorkStatusReason")]
    public enum ECurrentWorkStatusReason
    {
        
        [ProtoBuf.ProtoEnum(Name=@"WSR_UNKNOWN", Value=0)]
        WSR_UNKNOWN = 0,
        
        /// <summary>
        /// Members 1 to 4 pair an AUTO and an EXPLICIT variant for resuming existing work and for
        /// starting new work. Odd values are the AUTO cases and even values the EXPLICIT ones.
        /// </summary>
        [ProtoBuf.ProtoEnum(Name=@"WSR_AUTO_RESUME_WORK", Value=1)]
        WSR_AUTO_RESUME_WORK = 1,
        
        [ProtoBuf.ProtoEnum(Name=@"WSR_EXPLICIT_RESUME_WORK", Value=2)]
        WSR_EXPLICIT_RESUME_WORK = 2,
        
        [ProtoBuf.ProtoEnum(Name=@"WSR_AUTO_NEW_WORK", Value=3)]
        WSR_AUTO_NEW_WORK = 3,
        
        [ProtoBuf.ProtoEnum(Name=@"WSR_EXPLICIT_NEW_WORK", Value=4)]
        WSR_EXPLICIT_NEW_WORK = 4,
    }

    /// <summary>
    /// EMSO_Default sits at 0, so an unset sort order field reads as EMSO_Default.
    /// </summary>
    [ProtoBuf.ProtoContract(Name=@"E_MachinesSortOrder")]
    public enum E_MachinesSortOrder
    {
        [ProtoBuf.ProtoEnum(Name="EMSO_Default", Value=0)]
        EMSO_Default = 0,

        [ProtoBuf.ProtoEnum(Name="EMSO_Distance", Value=1)]
        EMSO_Distance = 1,

        [ProtoBuf.ProtoEnum(Name="EMSO_AgeOfData", Value=2)]
        EMSO_AgeOfData = 2,

        [ProtoBuf.ProtoEnum(Name="EMSO_MCR", Value=3)]
        EMSO_MCR = 3,
    }

    [ProtoBuf.ProtoContract(Name=@"HB_Supplementary_Data_Format")]
    public enum HB_Supplementary_Data_Format
    {
        [ProtoBuf.ProtoEnum(Name=@"HB_SDF_UNKNOWN", Value=0)]
        HB_SDF_UNKNOWN = 0,

        [ProtoBuf.ProtoEnum(Name=@"HB_SDF_KV_PAIR_DATA", Value=1)]
        HB_SDF_KV_PAIR_DATA = 1,
    }
}
