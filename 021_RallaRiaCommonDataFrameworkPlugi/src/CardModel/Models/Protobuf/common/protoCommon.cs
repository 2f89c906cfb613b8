/*
 * Declares protobuf-net enums shared across messages, and each member's ProtoEnum Value sets its
 * wire number. The Name strings keep the .proto spelling, so member names and numbers must stay
 * paired for existing data to decode the same way.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.common
{
	#region Enums
	
    /// <summary>
    /// Has only one member, AS_MY_JD, at 0.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"EAckSource")]
  	public enum EAckSource {
    
    [global::ProtoBuf.ProtoEnum(Name = @"AS_MY_JD", Value = 0)]
    AS_MY_JD = 0
  	}
  
    /// <summary>
    /// Compression kinds numbered 0 to 5. Values 0 to 3 match the ECompressionType in the parent
    /// Protobuf namespace, which stops at CT_LZ4_BLOCK. This type adds CT_XZ and CT_UNCOMPRESSED as
    /// 4 and 5, and callers must pick the enum from the right namespace.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"ECompressionType")]
  	public enum ECompressionType {
    
    [global::ProtoBuf.ProtoEnum(Name = @"CT_UNKNOWN", Value = 0)]
    CT_UNKNOWN = 0,
    [global::ProtoBuf.ProtoEnum(Name = @"CT_ZLIB", Value = 1)]
    CT_ZLIB = 1,
    [global::ProtoBuf.ProtoEnum(Name = @"CT_LZ4_FRAME", Value = 2)]
    CT_LZ4_FRAME = 2,
    [global::ProtoBuf.ProtoEnum(Name = @"CT_LZ4_BLOCK", Value = 3)]
    CT_LZ4_BLOCK = 3,
    [global::ProtoBuf.ProtoEnum(Name = @"CT_XZ", Value = 4)]
    CT_XZ = 4,
    [global::ProtoBuf.ProtoEnum(Name = @"CT_UNCOMPRESSED", Value = 5)]
    CT_UNCOMPRESSED = 5
  	}
  
    /// <summary>
    /// Identifier kinds attached to events, numbered 0 to 14 with no gaps, with EIT_UNKNOWN as 0.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"EEventIdentifierType")]
  	public enum EEventIdentifierType {
    
    [global::ProtoBuf.ProtoEnum(Name = @"EIT_UNKNOWN", Value = 0)]
    EIT_UNKNOWN = 0,
    [global::ProtoBuf.ProtoEnum(Name = @"EIT_DISPLAY_SERIAL_NUMBER", Value = 1)]
    EIT_DISPLAY_SERIAL_NUMBER = 1,
    [global::ProtoBuf.ProtoEnum(Name = @"EIT_DOC_WORKID", Value = 2)]
    EIT_DOC_WORKID = 2,
    [global::ProtoBuf.ProtoEnum(Name = @"EIT_DOC_SESSIONID", Value = 3)]
    EIT_DOC_SESSIONID = 3,
    [global::ProtoBuf.ProtoEnum(Name = @"EIT_BALE_NUMBER", Value = 4)]
    EIT_BALE_NUMBER = 4,
    [global::ProtoBuf.ProtoEnum(Name = @"EIT_FLAKE_INDEX", Value = 5)]
    EIT_FLAKE_INDEX = 5,
    [global::ProtoBuf.ProtoEnum(Name = @"EIT_RFID_TAG", Value = 6)]
    EIT_RFID_TAG = 6,
    [global::ProtoBuf.ProtoEnum(Name = @"EIT_LOADID", Value = 7)]
    EIT_LOADID = 7,
    [global::ProtoBuf.ProtoEnum(Name = @"EIT_LOCATION_NAME", Value = 8)]
    EIT_LOCATION_NAME = 8,
    [global::ProtoBuf.ProtoEnum(Name = @"EIT_OBSERVATIONID", Value = 9)]
    EIT_OBSERVATIONID = 9,
    [global::ProtoBuf.ProtoEnum(Name = @"EIT_TDP_EVENT_ID", Value = 10)]
    EIT_TDP_EVENT_ID = 10,
    [global::ProtoBuf.ProtoEnum(Name = @"EIT_IMAGE_ID", Value = 11)]
    EIT_IMAGE_ID = 11,
    [global::ProtoBuf.ProtoEnum(Name = @"EIT_ACTIVATIONS_INSTANCE_ID", Value = 12)]
    EIT_ACTIVATIONS_INSTANCE_ID = 12,
    [global::ProtoBuf.ProtoEnum(Name = @"EIT_BALER_SERIAL_NUMBER", Value = 13)]
    EIT_BALER_SERIAL_NUMBER = 13,
    [global::ProtoBuf.ProtoEnum(Name = @"EIT_STOP_INSTANCE_ID", Value = 14)]
    EIT_STOP_INSTANCE_ID = 14
  	}
  
    /// <summary>
    /// Numbering skips 3: ET_BALE_DROP is 2 and ET_PLUNGER_EXTEND is 4, so no member decodes from
    /// wire value 3. New members need unused numbers, not positions in the list.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"EEventType")]
  	public enum EEventType {
    
    [global::ProtoBuf.ProtoEnum(Name = @"ET_UNKNOWN", Value = 0)]
    ET_UNKNOWN = 0,
    [global::ProtoBuf.ProtoEnum(Name = @"ET_FLAKE_FED", Value = 1)]
    ET_FLAKE_FED = 1,
    [global::ProtoBuf.ProtoEnum(Name = @"ET_BALE_DROP", Value = 2)]
    ET_BALE_DROP = 2,
    [global::ProtoBuf.ProtoEnum(Name = @"ET_PLUNGER_EXTEND", Value = 4)]
    ET_PLUNGER_EXTEND = 4,
    [global::ProtoBuf.ProtoEnum(Name = @"ET_BALE_MOISTURE_READING", Value = 5)]
    ET_BALE_MOISTURE_READING = 5,
    [global::ProtoBuf.ProtoEnum(Name = @"ET_BALE_TIE", Value = 6)]
    ET_BALE_TIE = 6,
    [global::ProtoBuf.ProtoEnum(Name = @"ET_WORK_OBSERVATION", Value = 7)]
    ET_WORK_OBSERVATION = 7,
    [global::ProtoBuf.ProtoEnum(Name = @"ET_MODULE_FORMING_START", Value = 8)]
    ET_MODULE_FORMING_START = 8,
    [global::ProtoBuf.ProtoEnum(Name = @"ET_MODULE_WRAP", Value = 9)]
    ET_MODULE_WRAP = 9,
    [global::ProtoBuf.ProtoEnum(Name = @"ET_MODULE_EJECT", Value = 10)]
    ET_MODULE_EJECT = 10,
    [global::ProtoBuf.ProtoEnum(Name = @"ET_MODULE_DROP", Value = 11)]
    ET_MODULE_DROP = 11,
    [global::ProtoBuf.ProtoEnum(Name = @"ET_MODULE_SERIAL_NUMBER", Value = 12)]
    ET_MODULE_SERIAL_NUMBER = 12,
    [global::ProtoBuf.ProtoEnum(Name = @"ET_MODULE_COMMENT", Value = 13)]
    ET_MODULE_COMMENT = 13,
    [global::ProtoBuf.ProtoEnum(Name = @"ET_CUSTOM_EVENT", Value = 14)]
    ET_CUSTOM_EVENT = 14
  	}
  	#endregion
}
