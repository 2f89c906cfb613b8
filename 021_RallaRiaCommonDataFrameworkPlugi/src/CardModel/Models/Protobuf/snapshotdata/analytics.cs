/*
 * Declares two protobuf-net enums for snapshot data, each member tied to a fixed wire integer and
 * schema name.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.snapshotdata {
    
    [global::ProtoBuf.ProtoContract(Name=@"E_SNAPSHOTV2_DATA_COLLECTION_TYPE")]
    public enum E_SNAPSHOTV2_DATA_COLLECTION_TYPE
    {
        
        /// <summary>
        /// An unset collection type defaults to ESDC_UNKNOWN at 0. ESDC_LAST_KNOWN is the only
        /// other member.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name="ESDC_UNKNOWN", Value=0)]
        ESDC_UNKNOWN = 0,
        
        [global::ProtoBuf.ProtoEnum(Name="ESDC_LAST_KNOWN", Value=1)]
        ESDC_LAST_KNOWN = 1,
    }
    
    /// <summary>
    /// Zero is UNKNOWN, so a response whose code was never set does not read as SUCCESS.
    /// PARTIAL_SUCCESS sits at 2, between SUCCESS at 1 and FAILURE at 3.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"SnapshotDataFrequencyAndDurationResponseCode")]
    public enum SnapshotDataFrequencyAndDurationResponseCode
    {
        
        [global::ProtoBuf.ProtoEnum(Name="UNKNOWN", Value=0)]
        UNKNOWN = 0,
        
        [global::ProtoBuf.ProtoEnum(Name="SUCCESS", Value=1)]
        SUCCESS = 1,
        
        [global::ProtoBuf.ProtoEnum(Name="PARTIAL_SUCCESS", Value=2)]
        PARTIAL_SUCCESS = 2,
        
        [global::ProtoBuf.ProtoEnum(Name="FAILURE", Value=3)]
        FAILURE = 3,
    }
    
}
