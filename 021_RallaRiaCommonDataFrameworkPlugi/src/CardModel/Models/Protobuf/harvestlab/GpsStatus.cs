/*
 * Wraps one optional state code in its own protobuf message, so it can be nested, extended or left
 * out as a unit.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.harvestlab
{
    [global::ProtoBuf.ProtoContract(Name=@"GpsStatus")]
    public class GpsStatus : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// A raw uint, so any code passes through unmapped. Null leaves the message empty on the
        /// wire.
        /// </summary>
        private uint? _dt_gps_state;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"dt_gps_state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? dt_gps_state
        {
            get { return _dt_gps_state; }
            set { _dt_gps_state = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
