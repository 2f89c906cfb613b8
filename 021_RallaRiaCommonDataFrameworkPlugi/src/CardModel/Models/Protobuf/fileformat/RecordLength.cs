/*
 * Wraps one optional 32-bit length in a protobuf message, encoded as fixed32 so that its encoded
 * size does not depend on the value.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.fileformat
{
    [global::ProtoBuf.ProtoContract(Name=@"RecordLength")]
    public class RecordLength : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// FixedSize writes 4 bytes whatever the value. With the one-byte tag (1 &lt;&lt; 3 | 5 =
        /// 13), a set length encodes as 5 bytes, whether it is 7 or 4000000000.
        /// </summary>
        private uint? _length;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"length", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public uint? length
        {
            get { return _length; }
            set { _length = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
