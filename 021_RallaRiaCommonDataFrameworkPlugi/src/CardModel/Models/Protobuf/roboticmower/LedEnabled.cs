/*
 * Wraps one optional boolean as the protobuf message LedEnabled on field 1, serialized by
 * protobuf-net.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower
{
    [global::ProtoBuf.ProtoContract(Name=@"LedEnabled")]
    public partial class LedEnabled : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Stays null until it is set or read from a message containing field 1, so callers must
        /// handle the unset case separately from false.
        /// </summary>
        private bool? _bool_value;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"bool_value", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool? bool_value
        {
            get { return _bool_value; }
            set { _bool_value = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
