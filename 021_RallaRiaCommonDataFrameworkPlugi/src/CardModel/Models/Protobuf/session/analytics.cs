/*
 * Declares three protobuf-net enums whose ProtoEnum attributes fix each member's schema name and
 * the integer written on the wire. Serialization carries only that integer. Renumbering a member
 * would make stored data decode as a different member. Renaming just the C# identifier leaves the
 * binary format unchanged.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session {
    
    /// <summary>
    /// This mode defines the behavior of multi zone properties of a card
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"EMultiZoneBehavior")]
    public enum EMultiZoneBehavior
    {
        
        /// <summary>
        /// Zero is the C# default, so a field of this type that was never assigned reads as
        /// MZ_UNKNOWN.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name="MZ_UNKNOWN", Value=0)]
        MZ_UNKNOWN = 0,
        
        [global::ProtoBuf.ProtoEnum(Name="MZ_USE_MAXIMUM", Value=1)]
        MZ_USE_MAXIMUM = 1,
        
        [global::ProtoBuf.ProtoEnum(Name="MZ_USE_MINIMUM_NON_ZERO", Value=2)]
        MZ_USE_MINIMUM_NON_ZERO = 2,
        
        [global::ProtoBuf.ProtoEnum(Name="MZ_MEAN", Value=3)]
        MZ_MEAN = 3,
        
        [global::ProtoBuf.ProtoEnum(Name="MZ_MODE", Value=4)]
        MZ_MODE = 4,
    }
    
    /// <summary>
    /// RM_UNDEFINED sits at 0, so it is what an unassigned field of this type holds.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"ERowAssignmentMode")]
    public enum ERowAssignmentMode
    {
        
        [global::ProtoBuf.ProtoEnum(Name="RM_UNDEFINED", Value=0)]
        RM_UNDEFINED = 0,
        
        [global::ProtoBuf.ProtoEnum(Name="RM_SINGLE", Value=1)]
        RM_SINGLE = 1,
        
        [global::ProtoBuf.ProtoEnum(Name="RM_SPLIT", Value=2)]
        RM_SPLIT = 2,
        
        [global::ProtoBuf.ProtoEnum(Name="RM_CUSTOM", Value=3)]
        RM_CUSTOM = 3,
    }
    
    /// <summary>
    /// This mode defines the different work states a machine can be in.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"EWorkState")]
    public enum EWorkState
    {
        
        /// <summary>
        /// WS_OFF is at 0, so an unassigned work state reads as off. WS_UNDEFINED is 3 and is never
        /// the default.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name="WS_OFF", Value=0)]
        WS_OFF = 0,
        
        [global::ProtoBuf.ProtoEnum(Name="WS_ON", Value=1)]
        WS_ON = 1,
        
        [global::ProtoBuf.ProtoEnum(Name="WS_ERROR", Value=2)]
        WS_ERROR = 2,
        
        [global::ProtoBuf.ProtoEnum(Name="WS_UNDEFINED", Value=3)]
        WS_UNDEFINED = 3,
    }
}
