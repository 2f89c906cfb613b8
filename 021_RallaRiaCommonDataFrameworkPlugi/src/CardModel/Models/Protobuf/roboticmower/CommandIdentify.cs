/*
 * Carries an optional protocol version number and a free-text description as a protobuf message,
 * with unmapped fields kept through the extension hook.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower

{
    [global::ProtoBuf.ProtoContract(Name=@"CommandIdentify")]
    public  class CommandIdentify : global::ProtoBuf.IExtensible
    {
        private uint? _protocol_version;
        /// <summary>
        /// Written as an unsigned varint when non-null, so a version of 300 takes two bytes, 0xAC
        /// 0x02, after the field key 0x08.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"protocol_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? protocol_version
        {
          get { return _protocol_version; }
          set { _protocol_version = value; }
        }
        private string _entity_description;
        /// <summary>
        /// A null string is skipped; otherwise it is written as length-prefixed UTF-8 under key
        /// 0x12.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"entity_description", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string entity_description
        {
          get { return _entity_description; }
          set { _entity_description = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
