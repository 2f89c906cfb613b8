/*
 * Carries one optional signed integer as the protobuf message OuterBoundaryDistanceLeftWheel on
 * field 1, with ZigZag encoding.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower
{
    [global::ProtoBuf.ProtoContract(Name=@"OuterBoundaryDistanceLeftWheel")]
    public partial class OuterBoundaryDistanceLeftWheel : global::ProtoBuf.IExtensible
    {
        private int? _sint32_value;

        /// <summary>
        /// The wire form is identical to OuterBoundaryDistanceRightWheel's, so the bytes alone do
        /// not show which of the two a value belongs to.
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
