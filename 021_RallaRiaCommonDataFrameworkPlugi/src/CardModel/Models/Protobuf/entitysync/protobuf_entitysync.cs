namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.entitysync
{
    /// <summary>
    /// Contains the specific message types which are valid from the perspective of the Mobile Agent
    /// as part of a sync transaction
    /// </summary>
    [ProtoBuf.ProtoContract(Name=@"EntityMessageType")]
    public enum EntityMessageType
    {
        /// <summary>
        /// Zero is the unset default; the real message types start at 404 and continue on from the
        /// IoT types at 400 to 403.
        /// </summary>
        [ProtoBuf.ProtoEnum(Name=@"MT_UNKNOWN", Value=0)]
        MT_UNKNOWN = 0,
        
        /// <summary>
        /// Entity Config Request message used to request machine/equipment entity sync config (which entities included).  No payload.  Message Type Id No. 404.
        /// </summary>
        [ProtoBuf.ProtoEnum(Name=@"MT_SYNC_CONFIG_REQUEST", Value=404)]
        MT_SYNC_CONFIG_REQUEST = 404,
        
        /// <summary>
        ///  Message Type Id No. 405
        /// </summary>
        [ProtoBuf.ProtoEnum(Name=@"MT_SYNC_CONFIG_RESPONSE", Value=405)]
        MT_SYNC_CONFIG_RESPONSE = 405,
        
        /// <summary>
        /// Error response containing a message indicating error.  Message Type Id No. 406.
        /// </summary>
        [ProtoBuf.ProtoEnum(Name=@"MT_SYNC_CONFIG_ERROR_RESPONSE", Value=406)]
        MT_SYNC_CONFIG_ERROR_RESPONSE = 406,
        
        /// <summary>
        /// Pull Request message.  Message Type Id No. 407
        /// </summary>
        [ProtoBuf.ProtoEnum(Name=@"MT_PULL", Value=407)]
        MT_PULL = 407,
        
        /// <summary>
        /// Pull Response message.  Message Type Id No. 408
        /// </summary>
        [ProtoBuf.ProtoEnum(Name=@"MT_PULL_RESPONSE", Value=408)]
        MT_PULL_RESPONSE = 408,
        
        /// <summary>
        /// Push request message.  Message Type Id No. 409
        /// </summary>
        [ProtoBuf.ProtoEnum(Name=@"MT_PUSH", Value=409)]
        MT_PUSH = 409,
        
        /// <summary>
        /// Push response message.  Message Type Id No. 410
        /// </summary>
        [ProtoBuf.ProtoEnum(Name=@"MT_PUSH_RESPONSE", Value=410)]
        MT_PUSH_RESPONSE = 410,
        
        /// <summary>
        /// Changes occurred message notifies clients of an update through an authorized channel.  Message Type Id No. 411
        /// </summary>
        [ProtoBuf.ProtoEnum(Name=@"MT_CHANGES_OCCURRED", Value=411)]
        MT_CHANGES_OCCURRED = 411,
        
        /// <summary>
        /// Entity Manifest Request message.  Message Type Id No. 412
        /// </summary>
        [ProtoBuf.ProtoEnum(Name=@"MT_ENTITY_MANIFEST", Value=412)]
        MT_ENTITY_MANIFEST = 412,
        
        /// <summary>
        /// Entity Manifest Response message.  Message Type Id No. 413
        /// </summary>
        [ProtoBuf.ProtoEnum(Name=@"MT_ENTITY_MANIFEST_RESPONSE", Value=413)]
        MT_ENTITY_MANIFEST_RESPONSE = 413,
        
        /// <summary>
        /// Values 414 to 416 carry on the message type numbering, so the next entity message type
        /// would take 417.
        /// </summary>
        [ProtoBuf.ProtoEnum(Name=@"MT_SYNC_COMPLETE", Value=414)]
        MT_SYNC_COMPLETE = 414,
        
        /// <summary>
        /// The indicator at 415 is answered by its acknowledgement at 416.
        /// </summary>
        [ProtoBuf.ProtoEnum(Name=@"MT_FIRST_TIME_SYNC_INDICATOR", Value=415)]
        MT_FIRST_TIME_SYNC_INDICATOR = 415,
        
        [ProtoBuf.ProtoEnum(Name=@"MT_FIRST_TIME_SYNC_INDICATOR_ACK", Value=416)]
        MT_FIRST_TIME_SYNC_INDICATOR_ACK = 416,
    }
  
    /// <summary>
    /// Contains the message types which are generic enough to be consumed/sent either by an
    /// agent or a broker in an IoT use case
    /// </summary>
    [ProtoBuf.ProtoContract(Name=@"IotMessageType")]
    public enum IotMessageType
    {
        /// <summary>
        /// The IoT types use 400 to 403 and the entity sync types start at 404, so the two enums
        /// share one id range with no overlap.
        /// </summary>
        [ProtoBuf.ProtoEnum(Name=@"MT_IOT_UNKNOWN", Value=0)]
        MT_IOT_UNKNOWN = 0,
        
        /// <summary>
        /// Peer to peer synchronization request message used to exchange updated data.
        /// Message Type Id No. 400
        /// </summary>
        [ProtoBuf.ProtoEnum(Name=@"MT_SYNC_P2P_REQUEST", Value=400)]
        MT_SYNC_P2P_REQUEST = 400,
        
        /// <summary>
        /// Message Type Id No. 401
        /// </summary>
        [ProtoBuf.ProtoEnum(Name=@"MT_SYNC_P2P_RESPONSE", Value=401)]
        MT_SYNC_P2P_RESPONSE = 401,
        
        /// <summary>
        /// Push broadcast message for content of updated entity records to be used by a connected client. 
        /// Message Type Id No. 402
        /// </summary>
        [ProtoBuf.ProtoEnum(Name=@"MT_SYNC_BROADCAST", Value=402)]
        MT_SYNC_BROADCAST = 402,

        /// <summary>
        /// Sync file request message encapsulates the datasync sync file format.
        /// Message Type Id No 403
        /// </summary>
        [ProtoBuf.ProtoEnum(Name=@"MT_SYNC_FILE_REQUEST", Value=403)]
        MT_SYNC_FILE_REQUEST = 403,
    }
}
