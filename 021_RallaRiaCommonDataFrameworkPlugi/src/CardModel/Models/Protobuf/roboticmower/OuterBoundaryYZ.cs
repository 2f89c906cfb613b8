/*
 * Carries one optional ZigZag-encoded signed integer as the protobuf message OuterBoundaryYZ on
 * field 1.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower
{
    [global::ProtoBuf.ProtoContract(Name=@"OuterBoundaryYZ")]
    public partial class OuterBoundaryYZ : global::ProtoBuf.IExtensible
    {
        private int? _sint32_value;

        /// <summary>
        /// Tag byte 0x08 marks field 1 as a varint, and the payload after it is the ZigZag value;
        /// for example, 08 07 reads as -4.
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
