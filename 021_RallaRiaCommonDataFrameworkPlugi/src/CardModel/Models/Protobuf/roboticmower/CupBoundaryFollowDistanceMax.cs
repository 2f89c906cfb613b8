/*
 * Holds one optional signed integer as the protobuf message CupBoundaryFollowDistanceMax, written
 * by protobuf-net as field 1 in sint32 form.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower
{
    [global::ProtoBuf.ProtoContract(Name=@"CupBoundaryFollowDistanceMax")]
    public partial class CupBoundaryFollowDistanceMax : global::ProtoBuf.IExtensible
    {
        private int? _sint32_value;

        /// <summary>
        /// ZigZag maps -3 to 5 and 3 to 6 before the varint, so small values of either sign take
        /// one byte.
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
