using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower

{
    [global::ProtoBuf.ProtoContract(Name=@"LoggingStructure")]
    public  class LoggingStructure : global::ProtoBuf.IExtensible
    {
        private byte[] _bytes_value;
        /// <summary>
        /// Opaque bytes in field 1. The setter keeps the caller's array reference, so later changes
        /// to that array show up here.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"bytes_value", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] bytes_value
        {
          get { return _bytes_value; }
          set { _bytes_value = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
