/*
 * Represents the protobuf message CorridorDockEnabled as a single optional boolean on field 1,
 * serialized by protobuf-net.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower
{
    [global::ProtoBuf.ProtoContract(Name=@"CorridorDockEnabled")]
    public partial class CorridorDockEnabled : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Null here means the message carried no field 1, so after deserializing, check HasValue
        /// before using the flag.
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
