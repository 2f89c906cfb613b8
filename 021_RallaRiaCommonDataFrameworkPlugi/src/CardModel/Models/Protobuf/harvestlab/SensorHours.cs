/*
 * Wraps a single optional hour count in a protobuf message.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.harvestlab
{
    [global::ProtoBuf.ProtoContract(Name=@"SensorHours")]
    public class SensorHours : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// A uint, so at most 4294967295. Null omits tag 1 rather than sending 0.
        /// </summary>
        private uint? _hours;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"hours", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? hours
        {
            get { return _hours; }
            set { _hours = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
