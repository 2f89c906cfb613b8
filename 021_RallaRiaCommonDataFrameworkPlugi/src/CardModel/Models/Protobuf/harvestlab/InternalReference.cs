/*
 * Pairs a state code with an integration time in milliseconds for a reference reading. Both are
 * optional and encoded independently.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.harvestlab
{
    [global::ProtoBuf.ProtoContract(Name=@"InternalReference")]
    public class InternalReference : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Raw uint code under tag 1; null omits it.
        /// </summary>
        private uint? _dt_reference_state;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"dt_reference_state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? dt_reference_state
        {
            get { return _dt_reference_state; }
            set { _dt_reference_state = value; }
        }
        /// <summary>
        /// Written as fixed32, 4 bytes whatever the value, which is the usual protobuf encoding for
        /// float. Fractional milliseconds such as 2.5 are kept.
        /// </summary>
        private float? _integration_time_ms;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"integration_time_ms", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float? integration_time_ms
        {
            get { return _integration_time_ms; }
            set { _integration_time_ms = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
