namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.deviceregistration
{
    /// <summary>
    /// Enumerated codes used to provide feedback to an MTA involving authorization attempts.
    /// </summary>
    [ProtoBuf.ProtoContract(Name=@"WebSockAuthResponseCode")]
    public enum WebSockAuthResponseCode
    {
        
        /// <summary>
        /// Success is zero and failures are negative, so a field left unset reads as success.
        /// </summary>
        [ProtoBuf.ProtoEnum(Name=@"WSAR_Success", Value=0)]
        WSAR_Success = 0,
        
        /// <summary>
        /// Negative enum values are encoded by protobuf as ten-byte varints, larger than the
        /// positive codes.
        /// </summary>
        [ProtoBuf.ProtoEnum(Name=@"WSAR_NotAuthorized", Value=-1)]
        WSAR_NotAuthorized = -1,
        
        [ProtoBuf.ProtoEnum(Name=@"WSAR_ServerError", Value=-2)]
        WSAR_ServerError = -2,
    }
}
