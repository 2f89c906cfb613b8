/*
 * Carries one optional flag as the protobuf message BatteryPercentageVisible, serialized by
 * protobuf-net as field 1.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower
{
    [global::ProtoBuf.ProtoContract(Name=@"BatteryPercentageVisible")]
    public partial class BatteryPercentageVisible : global::ProtoBuf.IExtensible
    {
        private bool? _bool_value;

        /// <summary>
        /// True and false travel as varints 1 and 0 under tag byte 0x08. Null writes nothing, so an
        /// unset flag stays distinct from an explicit false.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"bool_value", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool? bool_value
        {
            get { return _bool_value; }
            set { _bool_value = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
