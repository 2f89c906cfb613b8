/*
 * Models the protobuf message TransportCorridorDetectionEnabled as one nullable boolean on field
 * 1, read and written by protobuf-net.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower
{
    [global::ProtoBuf.ProtoContract(Name=@"TransportCorridorDetectionEnabled")]
    public partial class TransportCorridorDetectionEnabled : global::ProtoBuf.IExtensible
    {
        private bool? _bool_value;

        /// <summary>
        /// DataFormat.Default for a bool means a varint of 0 or 1. Null omits the field, so unset
        /// stays distinct from false.
        /// </summary>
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
