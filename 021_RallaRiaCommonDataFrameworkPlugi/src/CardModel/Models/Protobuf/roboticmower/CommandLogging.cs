/*
 * Wraps a LoggingStructure as optional field 1, giving the logging payload its own protobuf
 * message envelope.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower

{
    [global::ProtoBuf.ProtoContract(Name=@"CommandLogging")]
    public  class CommandLogging : global::ProtoBuf.IExtensible
    {
        private LoggingStructure _logging_structure;
        /// <summary>
        /// Null means the envelope encodes with no content; on decode the property stays null
        /// unless field 1 arrives.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"logging_structure", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public LoggingStructure logging_structure
        {
          get { return _logging_structure; }
          set { _logging_structure = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
