/*
 * Carries one optional signed integer as the protobuf message InnerBoundaryYZ on field 1, in the
 * same ZigZag form as InnerBoundaryXY.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower
{
    [global::ProtoBuf.ProtoContract(Name=@"InnerBoundaryYZ")]
    public partial class InnerBoundaryYZ : global::ProtoBuf.IExtensible
    {
        private int? _sint32_value;

        /// <summary>
        /// Reading 08 0A yields 5 and 08 09 yields -5, because ZigZag decodes even numbers as
        /// positive and odd numbers as negative.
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
