/*
 * Carries one optional ZigZag-encoded signed integer as the protobuf message InnerBoundaryXY on
 * field 1.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower
{
    [global::ProtoBuf.ProtoContract(Name=@"InnerBoundaryXY")]
    public partial class InnerBoundaryXY : global::ProtoBuf.IExtensible
    {
        private int? _sint32_value;

        /// <summary>
        /// Changing DataFormat here to TwosComplement would change the wire bytes; for example, -2
        /// would go from 08 03 to a ten-byte varint. Data written under one setting would then not
        /// read back correctly under the other.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sint32_value", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        public int? sint32_value
        {
            get { return _sint32_value; }
            set { _sint32_value = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

}
