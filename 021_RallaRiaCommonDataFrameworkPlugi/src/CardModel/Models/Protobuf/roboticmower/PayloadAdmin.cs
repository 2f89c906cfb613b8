/*
 * Holds an optional protocol error code and an optional response flag as a protobuf message.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower

{
    [global::ProtoBuf.ProtoContract(Name=@"PayloadAdmin")]
    public  class PayloadAdmin : global::ProtoBuf.IExtensible
    {
        private ProtocolError_E? _protocol_error;
        /// <summary>
        /// Numbering starts at 2; an incoming field 1 has no property and is kept in the extension
        /// object instead.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"protocol_error", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ProtocolError_E? protocol_error
        {
          get { return _protocol_error; }
          set { _protocol_error = value; }
        }
        private bool? _response;
        /// <summary>
        /// Null omits the flag; only an explicit true or false is encoded.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"response", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool? response
        {
          get { return _response; }
          set { _response = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
