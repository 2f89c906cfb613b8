/*
 * Declares protobuf-net enums naming stream kinds and compression kinds. Each member is fixed to a
 * wire integer and a schema name that matches its C# identifier.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.timespacechunks {
    
    /// <summary>
    /// Stream Types
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"E_STREAM_TYPE")]
    public enum E_STREAM_TYPE
    {
        
        /// <summary>
        /// This enum starts at 1 and has no member for 0. So default(E_STREAM_TYPE) holds 0, which
        /// Enum.IsDefined reports as undefined and which matches no case here.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name="ES_LAT_LON_STREAM", Value=1)]
        ES_LAT_LON_STREAM = 1,
        
        [global::ProtoBuf.ProtoEnum(Name="ES_RANK_LOCATION_STREAM", Value=2)]
        ES_RANK_LOCATION_STREAM = 2,
        
        [global::ProtoBuf.ProtoEnum(Name="ES_WORKING_DATA_STREAM", Value=3)]
        ES_WORKING_DATA_STREAM = 3,
        
        [global::ProtoBuf.ProtoEnum(Name="ES_WORKSTATE_STREAM", Value=4)]
        ES_WORKSTATE_STREAM = 4,
        
        [global::ProtoBuf.ProtoEnum(Name="ES_EVENT_STREAM", Value=5)]
        ES_EVENT_STREAM = 5,
    }
    
    /// <summary>
    /// Compression Types
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"StreamCompressionType")]
    public enum StreamCompressionType
    {
        
        /// <summary>
        /// SC_None at 0 is the default, so a value that was never assigned reads as SC_None rather
        /// than SC_Z_RLE.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name="SC_None", Value=0)]
        SC_None = 0,
        
        [global::ProtoBuf.ProtoEnum(Name="SC_Z_RLE", Value=1)]
        SC_Z_RLE = 1,
    }
}
