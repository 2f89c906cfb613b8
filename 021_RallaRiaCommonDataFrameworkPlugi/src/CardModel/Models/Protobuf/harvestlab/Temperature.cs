/*
 * Carries two optional temperature readings in degrees Celsius as single-precision floats, plus a
 * state code. Each field can be present or absent on its own. Unrecognised tags are kept in the
 * extension store.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.harvestlab
{
    [global::ProtoBuf.ProtoContract(Name=@"Temperature")]
    public class Temperature : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Written as fixed32, 4 bytes whenever it is set. Negative values, such as -5.5, cost
        /// nothing extra, unlike a varint.
        /// </summary>
        private float? _board_value_celsius;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"board_value_celsius", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float? board_value_celsius
        {
            get { return _board_value_celsius; }
            set { _board_value_celsius = value; }
        }
        /// <summary>
        /// Kept separate from the board reading, so either one can be sent alone.
        /// </summary>
        private float? _spectrometer_value_celsius;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"spectrometer_value_celsius", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float? spectrometer_value_celsius
        {
            get { return _spectrometer_value_celsius; }
            set { _spectrometer_value_celsius = value; }
        }
        /// <summary>
        /// A raw uint varint code under tag 3; null omits it.
        /// </summary>
        private uint? _dt_spectrometer_temperature_state;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"dt_spectrometer_temperature_state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? dt_spectrometer_temperature_state
        {
            get { return _dt_spectrometer_temperature_state; }
            set { _dt_spectrometer_temperature_state = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
