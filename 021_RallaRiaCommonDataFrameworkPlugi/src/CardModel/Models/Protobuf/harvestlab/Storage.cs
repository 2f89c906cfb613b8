/*
 * Reports free storage in megabytes together with five SpectraCounter messages under tags 2 to 6,
 * one per named slot. Each counter is a separate nested message, written length-prefixed, so any
 * slot may be null while the others are present. Assigning one instance to two slots writes its
 * counts twice. Unrecognised tags are kept in the extension store.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.harvestlab
{
    [global::ProtoBuf.ProtoContract(Name=@"Storage")]
    public class Storage : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Whole megabytes as a uint varint; 2048 encodes in two bytes.
        /// </summary>
        private uint? _free_storage_in_mbyte;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"free_storage_in_mbyte", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? free_storage_in_mbyte
        {
            get { return _free_storage_in_mbyte; }
            set { _free_storage_in_mbyte = value; }
        }
        /// <summary>
        /// Null omits tag 2. An instance with both counts null still writes the tag with length
        /// zero, so on the wire presence differs from absence.
        /// </summary>
        private SpectraCounter _spfh;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"spfh", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public SpectraCounter spfh
        {
            get { return _spfh; }
            set { _spfh = value; }
        }
        private SpectraCounter _combine;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"combine", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public SpectraCounter combine
        {
            get { return _combine; }
            set { _combine = value; }
        }
        private SpectraCounter _tanker;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"tanker", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public SpectraCounter tanker
        {
            get { return _tanker; }
            set { _tanker = value; }
        }
        private SpectraCounter _turntable;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"turntable", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public SpectraCounter turntable
        {
            get { return _turntable; }
            set { _turntable = value; }
        }
        /// <summary>
        /// Tags 2 through 6 must stay distinct and unchanged. Swapping two of them would make peers
        /// read one slot's counts as another's.
        /// </summary>
        private SpectraCounter _api;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"api", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public SpectraCounter api
        {
            get { return _api; }
            set { _api = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
