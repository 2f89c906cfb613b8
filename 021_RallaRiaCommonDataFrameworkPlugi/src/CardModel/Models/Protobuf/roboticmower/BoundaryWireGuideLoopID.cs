/*
 * Carries two independent optional unsigned integers, BW_value and HW_value, as the protobuf
 * message BoundaryWireGuideLoopID on fields 1 and 2. protobuf-net fills each one only when its tag
 * appears.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower
{
    [global::ProtoBuf.ProtoContract(Name=@"BoundaryWireGuideLoopID")]
    public partial class BoundaryWireGuideLoopID : global::ProtoBuf.IExtensible
    {
        private uint? _BW_value;
        private uint? _HW_value;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"BW_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? BW_value
        {
            get { return _BW_value; }
            set { _BW_value = value; }
        }

        /// <summary>
        /// Field 2 uses tag byte 0x10, so HW_value 3 on its own serializes as 10 03, and reading
        /// those bytes leaves BW_value null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"HW_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? HW_value
        {
            get { return _HW_value; }
            set { _HW_value = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

}
