/*
 * Wraps one optional unsigned integer as the protobuf message MowHours, which protobuf-net maps to
 * field 1.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower
{
    [global::ProtoBuf.ProtoContract(Name=@"MowHours")]
    public partial class MowHours : global::ProtoBuf.IExtensible
    {
        private uint? _uint32_value;

        /// <summary>
        /// Being unsigned, the value cannot go negative. 0 is a valid set value and stays distinct
        /// from null, which writes nothing.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"uint32_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? uint32_value
        {
            get { return _uint32_value; }
            set { _uint32_value = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

}
