/*
 * Represents the protobuf message MowerIsCommandedStop as one nullable boolean on field 1, read
 * and written by protobuf-net.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower
{
    [global::ProtoBuf.ProtoContract(Name=@"MowerIsCommandedStop")]
    public partial class MowerIsCommandedStop : global::ProtoBuf.IExtensible
    {
        private bool? _bool_value;

        /// <summary>
        /// On the wire, only field number 1 and the wire type identify this value. The Name string
        /// matters for schema output, not for the binary bytes.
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
