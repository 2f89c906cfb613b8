/*
 * Carries default schema version numbers for these messages, 1 for major and 2 for minor. Field
 * initializers set them and the wire does not. Either one can be cleared to null.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.harvestlab
{
    [global::ProtoBuf.ProtoContract(Name=@"HarvestLabSchemaVersionDefaults")]
    public class HarvestLabSchemaVersionDefaults : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Starts at 1. Because the field is nullable and holds a value, protobuf-net writes it,
        /// and a decoded message missing tag 1 keeps the 1.
        /// </summary>
        private uint? _proto_major_version = (uint?)1;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"proto_major_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? proto_major_version
        {
            get { return _proto_major_version; }
            set { _proto_major_version = value; }
        }
        /// <summary>
        /// Starts at 2. Setting it to null is the only way to leave tag 2 off.
        /// </summary>
        private uint? _proto_minor_version = (uint?)2;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"proto_minor_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? proto_minor_version
        {
            get { return _proto_minor_version; }
            set { _proto_minor_version = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
