/*
 * Carries one optional signed integer as the protobuf message OuterBoundaryDistanceRightWheel on
 * field 1, ZigZag-encoded by protobuf-net.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower
{
    [global::ProtoBuf.ProtoContract(Name=@"OuterBoundaryDistanceRightWheel")]
    public partial class OuterBoundaryDistanceRightWheel : global::ProtoBuf.IExtensible
    {
        private int? _sint32_value;

        /// <summary>
        /// Any int fits. ZigZag maps int.MinValue to uint.MaxValue, so extreme values take five
        /// varint bytes while values near zero take one.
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
