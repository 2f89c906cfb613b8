/*
 * Holds two optional values for a reference reading, a state code and an hour count. Both are
 * varint-encoded protobuf fields, so either may be absent on its own.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.harvestlab
{
    [global::ProtoBuf.ProtoContract(Name=@"ExternalReference")]
    public class ExternalReference : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Kept as a raw uint rather than an enum, so any 32-bit code decodes without a mapping.
        /// Null omits tag 1.
        /// </summary>
        private uint? _dt_reference_state;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"dt_reference_state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? dt_reference_state
        {
            get { return _dt_reference_state; }
            set { _dt_reference_state = value; }
        }
        /// <summary>
        /// A uint, so it cannot go negative. 100 hours encodes in one varint byte and 200 in two.
        /// </summary>
        private uint? _hours_since_last_reference;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"hours_since_last_reference", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? hours_since_last_reference
        {
            get { return _hours_since_last_reference; }
            set { _hours_since_last_reference = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
