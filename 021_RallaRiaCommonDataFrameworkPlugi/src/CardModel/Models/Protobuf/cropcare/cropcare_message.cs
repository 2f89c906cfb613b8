/*
 * Declares the protobuf-net contract for a wrapper message that carries a context, a message type
 * and an application identifier, plus an optional runoff sub-message as field 4. The three tag
 * values are enums nested inside the wrapper, so outside code names them as
 * MessageWrapper.Context, MessageWrapper.Type and MessageWrapper.Application. Every member is
 * optional: a null property means the field was absent on the wire and is skipped on write. The
 * class holds no logic of its own. protobuf-net reads the attributes to map field numbers 1 to 4
 * to properties, and keeps any field it does not recognise in the extension object.
 */
#pragma warning disable CS1591, SA1400, SA1401, SA1629, SA1600, SA1633
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.cropcare {

    #region Messages
    [global::ProtoBuf.ProtoContract(Name=@"MessageWrapper")]
    public class MessageWrapper : global::ProtoBuf.IExtensible {
    
        /// <summary>
        /// Field 1 is varint encoded. The nullable enum lets a reader tell an absent context apart
        /// from CONTEXT_UNKNOWN, whose value is 0 and which would be written if set.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"context", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.cropcare.MessageWrapper.Context? context {
          get { return _context; }
          set { _context = value; }
        }
        private global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.cropcare.MessageWrapper.Context? _context;
    
        /// <summary>
        /// Field 2 works the same way. A null type is not the same as TYPE_UNKNOWN: null is omitted
        /// from the output, while TYPE_UNKNOWN is sent as 0.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.cropcare.MessageWrapper.Type? type {
          get { return _type; }
          set { _type = value; }
        }
        private global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.cropcare.MessageWrapper.Type? _type;
    
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"application_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.cropcare.MessageWrapper.Application? application_id {
          get { return _application_id; }
          set { _application_id = value; }
        }
        private global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.cropcare.MessageWrapper.Application? _application_id;
        /// <summary>
        /// Field 4 is a length-delimited nested message. Because it is a reference, null leaves it
        /// out of the output, and nothing here ties its presence to the value of application_id.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"runoff", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.cropcare.singulation.runoff.RunoffApplication runoff {
          get { return _runoff; }
          set { _runoff = value; }
        }
        private global::RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.cropcare.singulation.runoff.RunoffApplication _runoff;
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Explicit IExtensible implementation that protobuf-net calls to store or fetch
        /// unrecognised fields. The backing store is created lazily, only when createIfMissing is
        /// true.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    /// <summary>
    /// Wire values are the numbers given in ProtoEnum. Renumbering an entry changes how already
    /// encoded messages decode.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"Application")]
    public enum Application {

            [global::ProtoBuf.ProtoEnum(Name=@"NONE", Value=0)]
            NONE = 0,
            [global::ProtoBuf.ProtoEnum(Name=@"RUNOFF", Value=1)]
            RUNOFF = 1,
            [global::ProtoBuf.ProtoEnum(Name=@"SCALE", Value=2)]
            SCALE = 2,
            [global::ProtoBuf.ProtoEnum(Name=@"MDV_CALIBRATION", Value=3)]
            MDV_CALIBRATION = 3,
    }

    [global::ProtoBuf.ProtoContract(Name=@"Context")]
    public enum Context {

            [global::ProtoBuf.ProtoEnum(Name=@"CONTEXT_UNKNOWN", Value=0)]
            CONTEXT_UNKNOWN = 0,
            [global::ProtoBuf.ProtoEnum(Name=@"CONTEXT_MODE", Value=1)]
            CONTEXT_MODE = 1,
            [global::ProtoBuf.ProtoEnum(Name=@"CONTEXT_STATE", Value=2)]
            CONTEXT_STATE = 2,
            [global::ProtoBuf.ProtoEnum(Name=@"CONTEXT_BOTH", Value=3)]
            CONTEXT_BOTH = 3,
    }

    /// <summary>
    /// Inside MessageWrapper, the simple name Type resolves to this enum, not to System.Type.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"Type")]
    public enum Type {

            [global::ProtoBuf.ProtoEnum(Name=@"TYPE_UNKNOWN", Value=0)]
            TYPE_UNKNOWN = 0,
            [global::ProtoBuf.ProtoEnum(Name=@"TYPE_STATUS", Value=1)]
            TYPE_STATUS = 1,
            [global::ProtoBuf.ProtoEnum(Name=@"TYPE_CONTROL", Value=2)]
            TYPE_CONTROL = 2,
            [global::ProtoBuf.ProtoEnum(Name=@"TYPE_SUBSCRIBE", Value=3)]
            TYPE_SUBSCRIBE = 3,
    }
    }

    #endregion

}

#pragma warning restore CS1591, SA1400, SA1401, SA1629, SA1600, SA1633
