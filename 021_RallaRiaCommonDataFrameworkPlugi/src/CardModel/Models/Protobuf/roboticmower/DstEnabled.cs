/*
 * Models the protobuf message DstEnabled as one nullable boolean carried on field 1 by
 * protobuf-net.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower
{
    [global::ProtoBuf.ProtoContract(Name=@"DstEnabled")]
    public partial class DstEnabled : global::ProtoBuf.IExtensible
    {
        private bool? _bool_value;

        /// <summary>
        /// Setting true writes 08 01 and false writes 08 00, while leaving it null writes nothing
        /// for this field.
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
