/*
 * Combines an optional command code with an optional measurement interval in seconds. Both are
 * varint fields that can be sent independently.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.harvestlab
{
    [global::ProtoBuf.ProtoContract(Name=@"StoreSpectraCommand")]
    public class StoreSpectraCommand : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// A raw uint code, with no mapping applied here; null omits tag 1.
        /// </summary>
        private uint? _dt_store_spectra_command;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"dt_store_spectra_command", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? dt_store_spectra_command
        {
            get { return _dt_store_spectra_command; }
            set { _dt_store_spectra_command = value; }
        }
        /// <summary>
        /// Seconds as a uint varint. 0 is a real value, unlike null, which omits tag 2. 60 takes
        /// one byte and 3600 takes two.
        /// </summary>
        private uint? _measurement_interval_sec;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"measurement_interval_sec", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? measurement_interval_sec
        {
            get { return _measurement_interval_sec; }
            set { _measurement_interval_sec = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
