/*
 * Holds a used count and a maximum count as two optional varints. Storage embeds five of these
 * messages under separate tags.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.harvestlab
{
    [global::ProtoBuf.ProtoContract(Name=@"SpectraCounter")]
    public class SpectraCounter : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Optional varint under tag 1; 0 is written, null is not.
        /// </summary>
        private uint? _used_count;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"used_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? used_count
        {
            get { return _used_count; }
            set { _used_count = value; }
        }
        /// <summary>
        /// Nothing here ties used_count to max_count, so a used value above the maximum decodes as
        /// it is. With both fields null, the message encodes as zero bytes.
        /// </summary>
        private uint? _max_count;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"max_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? max_count
        {
            get { return _max_count; }
            set { _max_count = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
