/*
 * Holds one optional byte array as a protobuf message; this class passes the bytes through without
 * interpreting them.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower

{
    [global::ProtoBuf.ProtoContract(Name=@"FTransStructure")]
    public  class FTransStructure : global::ProtoBuf.IExtensible
    {
        private byte[] _bytes_value;
        /// <summary>
        /// Null omits field 1; a non-null array is written as its length followed by the bytes, so
        /// 3 bytes take 5 on the wire including key 0x0A.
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
