/*
 * Declares the protobuf-net enum naming how an MQTT signal payload is encoded, with MCT_UNDEFINED
 * at 0 as the value any unset field holds.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.configdoc
{
    /// <summary>
    /// Contains the content types for signal data sent via MQTT (Message Queueing Telemetry Transport) from an equipment
    /// </summary>
    [ProtoBuf.ProtoContract(Name=@"EMqttContentType")]
    public enum EMqttContentType
    {
        
        [ProtoBuf.ProtoEnum(Name=@"MCT_UNDEFINED", Value=0)]
        MCT_UNDEFINED = 0,
        
        [ProtoBuf.ProtoEnum(Name=@"MCT_TEXT_VALUE", Value=1)]
        MCT_TEXT_VALUE = 1,
        
        [ProtoBuf.ProtoEnum(Name=@"MCT_BINARY", Value=2)]
        MCT_BINARY = 2,
        
        /// <summary>
        /// From 3 through 8 the binary kinds come in pairs that differ only in the LE or BE suffix:
        /// signed integers are 3 and 5, unsigned integers 4 and 6, and floats 7 and 8. The suffix,
        /// not the neighbouring number, tells the two members of a pair apart.
        /// </summary>
        [ProtoBuf.ProtoEnum(Name=@"MCT_BINARY_INT_SIGNED_LE", Value=3)]
        MCT_BINARY_INT_SIGNED_LE = 3,
        
        [ProtoBuf.ProtoEnum(Name=@"MCT_BINARY_INT_UNSIGNED_LE", Value=4)]
        MCT_BINARY_INT_UNSIGNED_LE = 4,
        
        [ProtoBuf.ProtoEnum(Name=@"MCT_BINARY_INT_SIGNED_BE", Value=5)]
        MCT_BINARY_INT_SIGNED_BE = 5,
        
        [ProtoBuf.ProtoEnum(Name=@"MCT_BINARY_INT_UNSIGNED_BE", Value=6)]
        MCT_BINARY_INT_UNSIGNED_BE = 6,
        
        [ProtoBuf.ProtoEnum(Name=@"MCT_BINARY_FLOAT_LE", Value=7)]
        MCT_BINARY_FLOAT_LE = 7,
        
        [ProtoBuf.ProtoEnum(Name=@"MCT_BINARY_FLOAT_BE", Value=8)]
        MCT_BINARY_FLOAT_BE = 8,
    }
}
