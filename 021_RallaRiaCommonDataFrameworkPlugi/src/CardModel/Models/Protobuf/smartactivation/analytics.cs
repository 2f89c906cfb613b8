/*
 * Declares protobuf-net result codes whose members are named for license and sublicense steps.
 * Each member is pinned to a fixed wire integer and schema name. In both enums, 1 is the applied
 * case, 0 is a generic failure, and every higher value names a specific failure. Because the wire
 * carries only the number, a new code needs a fresh integer. Reusing or shifting an existing one
 * would change how stored values decode.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.smartactivation {
    
    /// <summary>
    /// Status
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"Status")]
    public enum Status
    {
        
        /// <summary>
        /// FAILED is the zero and therefore default value, so a status that was never set reads as
        /// a failure rather than as APPLIED.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name="FAILED", Value=0)]
        FAILED = 0,
        
        /// <summary>
        /// APPLIED is the only success code in this enum. A test for non-zero would also accept the
        /// failure codes 2 through 13.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name="APPLIED", Value=1)]
        APPLIED = 1,
        
        /// <summary>
        /// The specific failure codes run contiguously from 2 to 13. The next unused integer is 14.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name="FAILED_LICENSE_CERTIFICATE_PARSING", Value=2)]
        FAILED_LICENSE_CERTIFICATE_PARSING = 2,
        
        [global::ProtoBuf.ProtoEnum(Name="FAILED_LICENSE_PUBKEY_GENERATION", Value=3)]
        FAILED_LICENSE_PUBKEY_GENERATION = 3,
        
        [global::ProtoBuf.ProtoEnum(Name="FAILED_LICENSE_CERTIFICATE_CHAIN_VALIDATION", Value=4)]
        FAILED_LICENSE_CERTIFICATE_CHAIN_VALIDATION = 4,
        
        [global::ProtoBuf.ProtoEnum(Name="FAILED_LICENSE_CERTIFICATE_IDENTITY_VALIDATION", Value=5)]
        FAILED_LICENSE_CERTIFICATE_IDENTITY_VALIDATION = 5,
        
        [global::ProtoBuf.ProtoEnum(Name="FAILED_LICENSE_CERTIFICATE_PURPOSE_VALIDATION", Value=6)]
        FAILED_LICENSE_CERTIFICATE_PURPOSE_VALIDATION = 6,
        
        [global::ProtoBuf.ProtoEnum(Name="FAILED_LICENSE_HASH_VALIDATION", Value=7)]
        FAILED_LICENSE_HASH_VALIDATION = 7,
        
        [global::ProtoBuf.ProtoEnum(Name="FAILED_LICENSE_SIGNATURE_VALIDATION", Value=8)]
        FAILED_LICENSE_SIGNATURE_VALIDATION = 8,
        
        [global::ProtoBuf.ProtoEnum(Name="FAILED_LICENSE_SERIAL_NUMBER_VALIDATION", Value=9)]
        FAILED_LICENSE_SERIAL_NUMBER_VALIDATION = 9,
        
        [global::ProtoBuf.ProtoEnum(Name="FAILED_LICENSE_TIMESTAMP_VALIDATION", Value=10)]
        FAILED_LICENSE_TIMESTAMP_VALIDATION = 10,
        
        [global::ProtoBuf.ProtoEnum(Name="FAILED_LICENSE_PROCESSING", Value=11)]
        FAILED_LICENSE_PROCESSING = 11,
        
        [global::ProtoBuf.ProtoEnum(Name="FAILED_LICENSE_INSERTION", Value=12)]
        FAILED_LICENSE_INSERTION = 12,
        
        [global::ProtoBuf.ProtoEnum(Name="FAILED_LICENSE_PATH_VALIDATION", Value=13)]
        FAILED_LICENSE_PATH_VALIDATION = 13,
    }
    
    /// <summary>
    /// Substatus
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"Substatus")]
    public enum Substatus
    {
        
        /// <summary>
        /// As in Status, the zero member is a failure, so an unset substatus defaults to
        /// FAILED_SUBLIC. APPLIED_SUBLIC at 1 is the only success value. The specific failures run
        /// from 2 to 4.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name="FAILED_SUBLIC", Value=0)]
        FAILED_SUBLIC = 0,
        
        [global::ProtoBuf.ProtoEnum(Name="APPLIED_SUBLIC", Value=1)]
        APPLIED_SUBLIC = 1,
        
        [global::ProtoBuf.ProtoEnum(Name="FAILED_SUBLIC_DATABASE_INSERTION", Value=2)]
        FAILED_SUBLIC_DATABASE_INSERTION = 2,
        
        [global::ProtoBuf.ProtoEnum(Name="FAILED_SUBLIC_FEATURE_INSERTION", Value=3)]
        FAILED_SUBLIC_FEATURE_INSERTION = 3,
        
        [global::ProtoBuf.ProtoEnum(Name="FAILED_SUBLIC_MACHINEPIN_INSERTION", Value=4)]
        FAILED_SUBLIC_MACHINEPIN_INSERTION = 4,
    }
    
}
