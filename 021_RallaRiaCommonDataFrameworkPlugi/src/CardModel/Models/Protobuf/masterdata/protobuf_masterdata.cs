/*
 * Declares protobuf-net enums for master data: crop input kinds, days of the week and flag message
 * types.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata
{
    /// <summary>
    /// Contains the different types of crop inputs
    /// </summary>
    [ProtoBuf.ProtoContract(Name=@"ECropInputType")]
    public enum ECropInputType
    {
        
        /// <summary>
        /// No crop input member has value 0, so an unset field holds 0, which names no input type.
        /// </summary>
        [ProtoBuf.ProtoEnum(Name=@"CIT_Variety", Value=1)]
        CIT_Variety = 1,
        
        [ProtoBuf.ProtoEnum(Name=@"CIT_Fertilizer", Value=2)]
        CIT_Fertilizer = 2,
        
        [ProtoBuf.ProtoEnum(Name=@"CIT_Chemical", Value=3)]
        CIT_Chemical = 3,
        
        [ProtoBuf.ProtoEnum(Name=@"CIT_ProductMix", Value=4)]
        CIT_ProductMix = 4,
    }
  
    /// <summary>
    /// Contains the set of enums which describe week days
    /// </summary>
    [ProtoBuf.ProtoContract(Name=@"EDayOfWeek")]
    public enum EDayOfWeek
    {
        
        /// <summary>
        /// Days run from Monday at 0 to Sunday at 6, unlike System.DayOfWeek, where Sunday is 0 and
        /// Monday is 1. A plain cast between the two lands one day off. Converting a
        /// System.DayOfWeek value d takes (d + 6) % 7; for example, Wednesday 3 gives (3 + 6) % 7 =
        /// 2, which is DOW_WEDNESDAY.
        /// </summary>
        [ProtoBuf.ProtoEnum(Name=@"DOW_MONDAY", Value=0)]
        DOW_MONDAY = 0,
        
        [ProtoBuf.ProtoEnum(Name=@"DOW_TUESDAY", Value=1)]
        DOW_TUESDAY = 1,
        
        [ProtoBuf.ProtoEnum(Name=@"DOW_WEDNESDAY", Value=2)]
        DOW_WEDNESDAY = 2,
        
        [ProtoBuf.ProtoEnum(Name=@"DOW_THURSDAY", Value=3)]
        DOW_THURSDAY = 3,
        
        [ProtoBuf.ProtoEnum(Name=@"DOW_FRIDAY", Value=4)]
        DOW_FRIDAY = 4,
        
        [ProtoBuf.ProtoEnum(Name=@"DOW_SATURDAY", Value=5)]
        DOW_SATURDAY = 5,
        
        [ProtoBuf.ProtoEnum(Name=@"DOW_SUNDAY", Value=6)]
        DOW_SUNDAY = 6,
    }
  
    /// <summary>
    /// Contains the set of enums which describe flag message types
    /// </summary>
    [ProtoBuf.ProtoContract(Name=@"EFlagMessageType")]
    public enum EFlagMessageType
    {
        
        [ProtoBuf.ProtoEnum(Name=@"FT_UNKNOWN", Value=0)]
        FT_UNKNOWN = 0,
        
        [ProtoBuf.ProtoEnum(Name=@"FT_FIELD_NOTES", Value=1)]
        FT_FIELD_NOTES = 1,
    }
}
