/*
 * Holds one optional signed integer as the protobuf message InnerBoundaryDistance on field 1,
 * encoded in sint32 form by protobuf-net.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower
{
    [global::ProtoBuf.ProtoContract(Name=@"InnerBoundaryDistance")]
    public partial class InnerBoundaryDistance : global::ProtoBuf.IExtensible
    {
        private int? _sint32_value;

        /// <summary>
        /// ZigZag interleaves signs, mapping 0, -1, 1 and -2 to 0, 1, 2 and 3, so negative values
        /// cost as few bytes as positive ones.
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
