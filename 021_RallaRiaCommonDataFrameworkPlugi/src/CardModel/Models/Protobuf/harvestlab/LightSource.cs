/*
 * Wraps one optional state code for a light source as its own protobuf message.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.harvestlab
{
    [global::ProtoBuf.ProtoContract(Name=@"LightSource")]
    public class LightSource : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// A raw uint varint; codes under 128 take one byte, and null leaves the message empty.
        /// </summary>
        private uint? _dt_light_source_state;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"dt_light_source_state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? dt_light_source_state
        {
            get { return _dt_light_source_state; }
            set { _dt_light_source_state = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
