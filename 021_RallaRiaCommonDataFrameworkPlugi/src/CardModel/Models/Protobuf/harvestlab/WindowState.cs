/*
 * Wraps one optional cleanliness code as its own protobuf message.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.harvestlab
{
    [global::ProtoBuf.ProtoContract(Name=@"WindowState")]
    public class WindowState : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// A raw uint varint, with no mapping applied here. Null leaves the message empty on the
        /// wire.
        /// </summary>
        private uint? _dt_window_cleanliness;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"dt_window_cleanliness", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? dt_window_cleanliness
        {
            get { return _dt_window_cleanliness; }
            set { _dt_window_cleanliness = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
