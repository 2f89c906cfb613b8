/*
 * Holds one optional unsigned integer as the protobuf message BatteryPercentage, which
 * protobuf-net reads and writes as field 1.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower
{
    [global::ProtoBuf.ProtoContract(Name=@"BatteryPercentage")]
    public partial class BatteryPercentage : global::ProtoBuf.IExtensible
    {
        private uint? _uint32_value;

        /// <summary>
        /// A null value leaves field 1 off the wire. A set value is a plain varint, so 85 encodes
        /// as bytes 08 55.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"uint32_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? uint32_value
        {
            get { return _uint32_value; }
            set { _uint32_value = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
