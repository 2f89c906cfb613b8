/*
 * Declares four protobuf-net enums shared by the card model's messages: routing identifiers for
 * the multi-message wrapper, the network a reporting unit talks over, the kind of component that
 * produced data, and the status of a queued record. Each member carries a ProtoEnum Name, which is
 * the identifier used in the protobuf schema, and a Value, which is the number actually written to
 * the wire. Those numbers must stay stable for data already serialized.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.common
{
    /// <summary>
    /// Contains the supported message routing enums. The message router uses the messages routing value in
    /// order to extract the appropriate message from the multi-message wrapper 
    /// </summary>
    [ProtoBuf.ProtoContract(Name=@"EMessageRouting")]
    public enum EMessageRouting
    {
        
        /// <summary>
        /// No member is 0, yet C# gives any unset field or default(EMessageRouting) the value 0. An
        /// unset routing value therefore matches none of the names below and must be handled apart
        /// from 1 through 35.
        /// </summary>
        [ProtoBuf.ProtoEnum(Name=@"MR_SEEDSTAR_HD", Value=1)]
        MR_SEEDSTAR_HD = 1,
        
        [ProtoBuf.ProtoEnum(Name=@"MR_HARVEST_HD", Value=2)]
        MR_HARVEST_HD = 2,
        
        [ProtoBuf.ProtoEnum(Name=@"MR_COPBR", Value=3)]
        MR_COPBR = 3,
        
        [ProtoBuf.ProtoEnum(Name=@"MR_COVERAGE_MAP_SHARING", Value=4)]
        MR_COVERAGE_MAP_SHARING = 4,
        
        [ProtoBuf.ProtoEnum(Name=@"MR_LOCATION_HISTORY", Value=5)]
        MR_LOCATION_HISTORY = 5,
        
        [ProtoBuf.ProtoEnum(Name=@"MR_MACHINE_TM", Value=6)]
        MR_MACHINE_TM = 6,
        
        [ProtoBuf.ProtoEnum(Name=@"MR_SPRAY_HD", Value=7)]
        MR_SPRAY_HD = 7,
        
        [ProtoBuf.ProtoEnum(Name=@"MR_TILLAGE_HD", Value=8)]
        MR_TILLAGE_HD = 8,
        
        [ProtoBuf.ProtoEnum(Name=@"MR_DATASYNC_GEN4", Value=9)]
        MR_DATASYNC_GEN4 = 9,
        
        [ProtoBuf.ProtoEnum(Name=@"MR_ONEAPP_HD", Value=10)]
        MR_ONEAPP_HD = 10,
        
        [ProtoBuf.ProtoEnum(Name=@"MR_CONNECTHARVEST_GEN4", Value=11)]
        MR_CONNECTHARVEST_GEN4 = 11,
        
        [ProtoBuf.ProtoEnum(Name=@"MR_GEN4_ANALYTICS", Value=12)]
        MR_GEN4_ANALYTICS = 12,
        
        [ProtoBuf.ProtoEnum(Name=@"MR_DEVICE_REGISTRATION", Value=13)]
        MR_DEVICE_REGISTRATION = 13,
        
        [ProtoBuf.ProtoEnum(Name=@"MR_DEVICE_LIFECYCLE", Value=14)]
        MR_DEVICE_LIFECYCLE = 14,
        
        [ProtoBuf.ProtoEnum(Name=@"MR_MY_JOBS_ANDROID", Value=15)]
        MR_MY_JOBS_ANDROID = 15,
        
        [ProtoBuf.ProtoEnum(Name=@"MR_MY_JOBS_IOS", Value=16)]
        MR_MY_JOBS_IOS = 16,
        
        [ProtoBuf.ProtoEnum(Name=@"MR_MY_LOGISTICS_IOS", Value=17)]
        MR_MY_LOGISTICS_IOS = 17,
        
        [ProtoBuf.ProtoEnum(Name=@"MR_FILE_TRANSFERS", Value=18)]
        MR_FILE_TRANSFERS = 18,
        
        [ProtoBuf.ProtoEnum(Name=@"MR_ISOBUS_RAW_INFORMATION", Value=19)]
        MR_ISOBUS_RAW_INFORMATION = 19,
        
        [ProtoBuf.ProtoEnum(Name=@"MR_ENTITY_SYNC", Value=20)]
        MR_ENTITY_SYNC = 20,
        
        [ProtoBuf.ProtoEnum(Name=@"MR_ROBOTIC_MOWER_GATEWAY", Value=21)]
        MR_ROBOTIC_MOWER_GATEWAY = 21,
        
        [ProtoBuf.ProtoEnum(Name=@"MR_SETTINGS_CONFIG", Value=22)]
        MR_SETTINGS_CONFIG = 22,
        
        [ProtoBuf.ProtoEnum(Name=@"MR_MTG_TSMD", Value=23)]
        MR_MTG_TSMD = 23,
        
        [ProtoBuf.ProtoEnum(Name=@"MR_CES_DATA", Value=24)]
        MR_CES_DATA = 24,
        
        [ProtoBuf.ProtoEnum(Name=@"MR_SNAPSHOTV2_DATA", Value=25)]
        MR_SNAPSHOTV2_DATA = 25,
        
        [ProtoBuf.ProtoEnum(Name=@"MR_IN_FIELD_IMAGE_DATA", Value=26)]
        MR_IN_FIELD_IMAGE_DATA = 26,
        
        [ProtoBuf.ProtoEnum(Name=@"MR_SMARTACTIVATIONS", Value=27)]
        MR_SMARTACTIVATIONS = 27,
        
        [ProtoBuf.ProtoEnum(Name=@"MR_LHP_DATA", Value=28)]
        MR_LHP_DATA = 28,
        
        [ProtoBuf.ProtoEnum(Name=@"MR_MACHINE_INBOUND_DATA", Value=29)]
        MR_MACHINE_INBOUND_DATA = 29,
        
        [ProtoBuf.ProtoEnum(Name=@"MR_EQUIPMENT_INBOUND_DATA", Value=30)]
        MR_EQUIPMENT_INBOUND_DATA = 30,
        
        [ProtoBuf.ProtoEnum(Name=@"MR_SERVICE_VEHICLE_DATA", Value=31)]
        MR_SERVICE_VEHICLE_DATA = 31,
        
        [ProtoBuf.ProtoEnum(Name=@"MR_AGLOGIC_DATA", Value=32)]
        MR_AGLOGIC_DATA = 32,
        
        [ProtoBuf.ProtoEnum(Name=@"MR_MOBILE_LOCATION_TRACKING_DATA", Value=33)]
        MR_MOBILE_LOCATION_TRACKING_DATA = 33,
        
        [ProtoBuf.ProtoEnum(Name=@"MR_HARVEST_LAB", Value=34)]
        MR_HARVEST_LAB = 34,
        
        /// <summary>
        /// Values run 1 through 35 with no gaps. A new route must take an unused number, because an
        /// old message carrying a reused number would read as the new member.
        /// </summary>
        [ProtoBuf.ProtoEnum(Name=@"MR_WORK_PLAN", Value=35)]
        MR_WORK_PLAN = 35,
    }
  
    /// <summary>
    /// Contains the specified network type that the reporting MTA/Card is communicating with
    /// </summary>
    [ProtoBuf.ProtoContract(Name=@"ENetworkType")]
    public enum ENetworkType
    {
        
        /// <summary>
        /// Like EMessageRouting, this enum has no 0 member, so a default-initialized field holds 0
        /// and names no network.
        /// </summary>
        [ProtoBuf.ProtoEnum(Name=@"NT_IRIDIUM", Value=1)]
        NT_IRIDIUM = 1,
        
        [ProtoBuf.ProtoEnum(Name=@"NT_CELLULAR", Value=2)]
        NT_CELLULAR = 2,
        
        [ProtoBuf.ProtoEnum(Name=@"NT_ETHERNET", Value=3)]
        NT_ETHERNET = 3,
        
        [ProtoBuf.ProtoEnum(Name=@"NT_WIFI", Value=4)]
        NT_WIFI = 4,
        
        /// <summary>
        /// NT_UNKNOWN is set apart at 255, leaving 5 through 254 free. As a protobuf varint, 255
        /// takes two bytes (0xFF 0x01), while every other member here fits in one.
        /// </summary>
        [ProtoBuf.ProtoEnum(Name=@"NT_UNKNOWN", Value=255)]
        NT_UNKNOWN = 255,
    }
  
    /// <summary>
    /// Contains the specified source types for our client and server components
    /// </summary>
    [ProtoBuf.ProtoContract(Name=@"ESourceType")]
    public enum ESourceType
    {
        
        /// <summary>
        /// ST_UNKNOWN at 0 coincides with the C# default, so a source type that was never set reads
        /// as unknown.
        /// </summary>
        [ProtoBuf.ProtoEnum(Name=@"ST_UNKNOWN", Value=0)]
        ST_UNKNOWN = 0,
        
        [ProtoBuf.ProtoEnum(Name=@"ST_2630", Value=1)]
        ST_2630 = 1,
        
        [ProtoBuf.ProtoEnum(Name=@"ST_GSix", Value=2)]
        ST_GSix = 2,
        
        [ProtoBuf.ProtoEnum(Name=@"ST_BlackBox", Value=3)]
        ST_BlackBox = 3,
        
        [ProtoBuf.ProtoEnum(Name=@"ST_MJD", Value=4)]
        ST_MJD = 4,
        
        [ProtoBuf.ProtoEnum(Name=@"ST_ApexLegacy", Value=5)]
        ST_ApexLegacy = 5,
        
        /// <summary>
        /// Value 6 is skipped here and 9 is skipped before ST_CMServer, so the numbering is not
        /// contiguous. A value inside 0 to 14 is not necessarily a named member, and the member
        /// count says nothing about the highest value.
        /// </summary>
        [ProtoBuf.ProtoEnum(Name=@"ST_PDU", Value=7)]
        ST_PDU = 7,
        
        [ProtoBuf.ProtoEnum(Name=@"ST_APP", Value=8)]
        ST_APP = 8,
        
        [ProtoBuf.ProtoEnum(Name=@"ST_CMServer", Value=10)]
        ST_CMServer = 10,
        
        [ProtoBuf.ProtoEnum(Name=@"ST_MyWork", Value=11)]
        ST_MyWork = 11,
        
        [ProtoBuf.ProtoEnum(Name=@"ST_MTG_Yukon", Value=12)]
        ST_MTG_Yukon = 12,
        
        [ProtoBuf.ProtoEnum(Name=@"ST_Gen5", Value=13)]
        ST_Gen5 = 13,
        
        [ProtoBuf.ProtoEnum(Name=@"ST_MTG2Doc", Value=14)]
        ST_MTG2Doc = 14,
    }
  
    /// <summary>
    /// Contains the set of acceptable status values corresponding to queued records.
    /// </summary>
    [ProtoBuf.ProtoContract(Name=@"E_MessageQueuingStatus")]
    public enum E_MessageQueuingStatus
    {
        
        /// <summary>
        /// MQS_Unknown takes 0, the default, so a record whose status was never assigned stays
        /// distinct from one explicitly acked (1) or deferred for retry (2).
        /// </summary>
        [ProtoBuf.ProtoEnum(Name=@"MQS_Unknown", Value=0)]
        MQS_Unknown = 0,
        
        [ProtoBuf.ProtoEnum(Name=@"MQS_Acked", Value=1)]
        MQS_Acked = 1,
        
        [ProtoBuf.ProtoEnum(Name=@"MQS_RetryLater", Value=2)]
        MQS_RetryLater = 2,
    }
}
