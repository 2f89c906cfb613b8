/*
 * Defines protobuf-net contracts for messages exchanged over an MQTT bridge: per-file and
 * per-folder load results, connection and topic errors, and a record of schema version defaults.
 * BridgeLoadFolder nests BridgeLoadFile entries as a repeated field, so a folder result carries
 * one result per file alongside its own success flag and error text. Apart from the version
 * defaults, properties left null are omitted when written and stay null when absent on read. None
 * of the classes validate or relate their fields, for example whether error is filled only when
 * success is false. Unknown fields survive a read-write round trip through each class's extension
 * object.
 */
#pragma warning disable CS1591, SA1400, SA1401, SA1629, SA1600, SA1633
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.mqttbridge {

    #region Messages
    /// <summary>
    /// Used to transmit a file load result.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"BridgeLoadFile")]
    public class BridgeLoadFile : global::ProtoBuf.IExtensible {
    
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"file", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string file {
          get { return _file; }
          set { _file = value; }
        }
        private string _file;
    
        /// <summary>
        /// The bool? has three states: true, false, and null for a result that never reported
        /// success at all.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"success", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool? success {
          get { return _success; }
          set { _success = value; }
        }
        private bool? _success;
    
        /// <summary>
        /// Field 3 is plain text with no code or structure imposed here. Null and an empty string
        /// differ on the wire: null is omitted, while an empty string is written with length 0.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"error", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string error {
          get { return _error; }
          set { _error = value; }
        }
        private string _error;
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Used to transmit a folder load result.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"BridgeLoadFolder")]
    public class BridgeLoadFolder : global::ProtoBuf.IExtensible {
    
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"folder", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string folder {
          get { return _folder; }
          set { _folder = value; }
        }
        private string _folder;
    
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"success", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool? success {
          get { return _success; }
          set { _success = value; }
        }
        private bool? _success;
        
        /// <summary>
        /// The repeated field 3 has no setter. The list is created with the object, so it is never
        /// null, and protobuf-net appends each decoded BridgeLoadFile to it. Merging into an
        /// existing instance therefore adds to entries already present, and an empty list writes
        /// nothing.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(3, Name=@"files", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<BridgeLoadFile> files {
          get { return _files; }
        }
        private readonly global::System.Collections.Generic.List<BridgeLoadFile> _files = new global::System.Collections.Generic.List<BridgeLoadFile>();
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"error", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string error {
          get { return _error; }
          set { _error = value; }
        }
        private string _error;
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Can be sent by any side and informs of an error that occurred while parsing MQTT messages
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"BridgeConnectionError")]
    public class BridgeConnectionError : global::ProtoBuf.IExtensible {
    
        /// <summary>
        /// This message has the same shape as BridgeTopicError but without a topic: field 1 names a
        /// file and field 2 carries the error text.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"file", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string file {
          get { return _file; }
          set { _file = value; }
        }
        private string _file;
    
        /// <summary>
        /// Here error is field 2, whereas in BridgeTopicError it is field 3. The two messages are
        /// therefore not interchangeable on the wire, even though both carry a file and an error.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"error", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string error {
          get { return _error; }
          set { _error = value; }
        }
        private string _error;
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Can be sent by any side and informs of an error that occurred while parsing MQTT messages
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"BridgeTopicError")]
    public class BridgeTopicError : global::ProtoBuf.IExtensible {
    
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"file", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string file {
          get { return _file; }
          set { _file = value; }
        }
        private string _file;
    
        /// <summary>
        /// Field 2 holds the topic the error relates to, which pushes error to field 3. A null
        /// topic is omitted, so a reader cannot tell a missing topic from one never set.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"topic", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string topic {
          get { return _topic; }
          set { _topic = value; }
        }
        private string _topic;
    
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"error", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string error {
          get { return _error; }
          set { _error = value; }
        }
        private string _error;
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// This message allows to store current defaults of a message definition
    /// with specific version
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"MQTTBridgeSchemaVersionDefaults")]
    public class MQTTBridgeSchemaVersionDefaults : global::ProtoBuf.IExtensible {

        /// <summary>
        /// Field initialisers give a new instance major version 1 and minor version 0. protobuf-net
        /// runs the parameterless constructor when it creates the object, so a message that omits
        /// either field decodes to these values rather than to null.
        /// </summary>
        private uint? _proto_major_version = new uint?(1u);
        
        private uint? _proto_minor_version = new uint?(0u);
        
            /// <summary>
            /// Setting either property to null removes its default, and that field is then left out
            /// when the message is written.
            /// </summary>
            [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"proto_major_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public uint? proto_major_version {
              get { return _proto_major_version; }
              set { _proto_major_version = value; }
            }

            [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"proto_minor_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public uint? proto_minor_version {
              get { return _proto_minor_version; }
              set { _proto_minor_version = value; }
            }
        /// <summary>
        /// As in the other messages, this slot holds unrecognised fields so they are written back
        /// out unchanged.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    #endregion

}

#pragma warning restore CS1591, SA1400, SA1401, SA1629, SA1600, SA1633
