/*
 * Represents the protobuf message FreshFromFactory as one optional boolean on field 1, serialized
 * by protobuf-net.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower
{
    [global::ProtoBuf.ProtoContract(Name=@"FreshFromFactory")]
    public partial class FreshFromFactory : global::ProtoBuf.IExtensible
    {
        private bool? _bool_value;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"bool_value", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool? bool_value
        {
            get { return _bool_value; }
            set { _bool_value = value; }
        }

        /// <summary>
        /// Starts null and is filled by the Extensible helper only when it is asked with
        /// createIfMissing true. A message read without extra fields therefore carries no extension
        /// buffer.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

}
