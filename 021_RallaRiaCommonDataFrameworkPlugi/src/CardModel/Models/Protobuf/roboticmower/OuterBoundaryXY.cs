/*
 * Holds one optional signed integer as the protobuf message OuterBoundaryXY on field 1, in sint32
 * form.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower
{
    [global::ProtoBuf.ProtoContract(Name=@"OuterBoundaryXY")]
    public partial class OuterBoundaryXY : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Stays null when field 1 is absent from the input, so a missing value is not confused
        /// with 0.
        /// </summary>
        private int? _sint32_value;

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
