/*
 * Wraps one optional value as the protobuf message CupDirection on field 1. The field uses
 * RunDirection_E rather than an enum named after the message.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower
{
    [global::ProtoBuf.ProtoContract(Name=@"CupDirection")]
    public partial class CupDirection : global::ProtoBuf.IExtensible
    {
        private RunDirection_E? _CupDirection_value;

        /// <summary>
        /// Written as the varint of the enum's underlying number, so renumbering RunDirection_E
        /// members changes the bytes produced.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"CupDirection_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public RunDirection_E? CupDirection_value
        {
            get { return _CupDirection_value; }
            set { _CupDirection_value = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
