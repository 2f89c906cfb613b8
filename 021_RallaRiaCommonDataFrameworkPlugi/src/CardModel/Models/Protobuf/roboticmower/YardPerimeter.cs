/*
 * Holds one optional unsigned integer as the protobuf message YardPerimeter on field 1, serialized
 * by protobuf-net.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower
{
    [global::ProtoBuf.ProtoContract(Name=@"YardPerimeter")]
    public partial class YardPerimeter : global::ProtoBuf.IExtensible
    {
        private uint? _uint32_value;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"uint32_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? uint32_value
        {
            get { return _uint32_value; }
            set { _uint32_value = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// When a message contains tags this class lacks, protobuf-net asks here with
        /// createIfMissing true and stores them in extensionObject. Writing the object back out
        /// then keeps those fields.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

}
