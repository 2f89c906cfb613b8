/*
 * Wraps one optional unsigned integer as the protobuf message UiLockTime on field 1.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower
{
    [global::ProtoBuf.ProtoContract(Name=@"UiLockTime")]
    public partial class UiLockTime : global::ProtoBuf.IExtensible
    {
        private uint? _uint32_value;

        /// <summary>
        /// The value carries no unit or bound here; for example, 600 is written as 08 D8 04 and
        /// read back unchanged.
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
