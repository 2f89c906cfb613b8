namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.fileformat
{
    /// <summary>
    /// Contains the types of records which can exist within a file
    /// </summary>
    [ProtoBuf.ProtoContract(Name=@"EFileRecordType")]
    public enum EFileRecordType
    {
        
        /// <summary>
        /// There is no zero member, so a record whose type field is unset matches none of these
        /// types.
        /// </summary>
        [ProtoBuf.ProtoEnum(Name=@"FRT_SESSION_CONTEXT", Value=1)]
        FRT_SESSION_CONTEXT = 1,
        
        [ProtoBuf.ProtoEnum(Name=@"FRT_CHUNK", Value=2)]
        FRT_CHUNK = 2,
        
        /// <summary>
        /// Header and footer values come after the session context and chunk values, so the numbers
        /// do not follow the order of records in a file.
        /// </summary>
        [ProtoBuf.ProtoEnum(Name=@"FRT_FILE_HEADER", Value=3)]
        FRT_FILE_HEADER = 3,
        
        [ProtoBuf.ProtoEnum(Name=@"FRT_FILE_FOOTER", Value=4)]
        FRT_FILE_FOOTER = 4,
        
        [ProtoBuf.ProtoEnum(Name=@"FRT_STREAM_CHUNKS", Value=5)]
        FRT_STREAM_CHUNKS = 5,
        /// <summary>
        /// Holds information relating to an entity.
        /// </summary>
        
        [ProtoBuf.ProtoEnum(Name=@"FRT_ENTITY", Value=6)]
        FRT_ENTITY = 6,
        
        /// <summary>
        /// A new record type should take the next unused value, 8, because existing numbers are
        /// already on the wire.
        /// </summary>
        [ProtoBuf.ProtoEnum(Name=@"FRT_WORK_RESOURCE", Value=7)]
        FRT_WORK_RESOURCE = 7,
    }
}
