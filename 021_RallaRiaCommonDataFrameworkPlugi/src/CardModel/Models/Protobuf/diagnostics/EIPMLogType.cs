/*
 * Declares the protobuf-net enum classifying a log entry: five graded levels from 0 to 4, plus two
 * status values.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.diagnostics
{
  
    /// <summary>
    /// Contains the set of log types to describe the log in message
    /// </summary>
    [ProtoBuf.ProtoContract(Name=@"EIPMLogType")]
    public enum EIPMLogType
    {
        
        [ProtoBuf.ProtoEnum(Name=@"LT_SMALLEST", Value=0)]
        LT_SMALLEST = 0,
        
        [ProtoBuf.ProtoEnum(Name=@"LT_SMALL_MEDIUM", Value=1)]
        LT_SMALL_MEDIUM = 1,
        
        [ProtoBuf.ProtoEnum(Name=@"LT_MEDIUM", Value=2)]
        LT_MEDIUM = 2,
        
        [ProtoBuf.ProtoEnum(Name=@"LT_MEDIUM_HIGH", Value=3)]
        LT_MEDIUM_HIGH = 3,
        
        [ProtoBuf.ProtoEnum(Name=@"LT_HIGH", Value=4)]
        LT_HIGH = 4,
        
        /// <summary>
        /// LT_ERROR and LT_NOT_AVAILABLE sit at 14 and 15, leaving 5 through 13 unassigned. Any
        /// ordering by number therefore puts both above LT_HIGH.
        /// </summary>
        [ProtoBuf.ProtoEnum(Name=@"LT_ERROR", Value=14)]
        LT_ERROR = 14,
        
        [ProtoBuf.ProtoEnum(Name=@"LT_NOT_AVAILABLE", Value=15)]
        LT_NOT_AVAILABLE = 15,
    }
}
