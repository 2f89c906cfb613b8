/*
 * Carries the same two-field version message, but its fields are optional nullables that start at
 * major 3 and minor 84. A null value is left out of the output, so a reader sees that field as
 * absent. Unknown fields are still held in the extension object.
 */
using ProtoBuf;
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf
{
    [global::ProtoBuf.ProtoContractAttribute(Name=@"SchemaVersionDefaults")]
    public class SchemaVersionDefaults : global::ProtoBuf.IExtensible
    {

        /// <summary>
        /// Set by the field initializer, so a new instance, or one built through its constructor
        /// and decoded without field 1, reports 3.
        /// </summary>
        private uint? _proto_major_version = (uint?)3;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"proto_major_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? proto_major_version
        {
            get { return _proto_major_version; }
            set { _proto_major_version = value; }
        }
        /// <summary>
        /// Together with the major default, a fresh instance reads as version 3.84 unless either
        /// part is overwritten.
        /// </summary>
        private uint? _proto_minor_version = (uint?)84;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"proto_minor_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? proto_minor_version
        {
            get { return _proto_minor_version; }
            set { _proto_minor_version = value; }
        }
        /// <summary>
        /// Lazily created store for unrecognized fields, handed out by the explicit
        /// GetExtensionObject below.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
