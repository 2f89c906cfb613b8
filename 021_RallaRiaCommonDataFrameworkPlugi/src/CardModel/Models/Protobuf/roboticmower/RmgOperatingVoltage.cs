/*
 * Carries a single optional unsigned 32-bit reading as a protobuf message, the same shape as
 * RmgBoardTemperature.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower

{
    [global::ProtoBuf.ProtoContract(Name=@"RmgOperatingVoltage")]
    public  class RmgOperatingVoltage : global::ProtoBuf.IExtensible
    {
        private uint? _uint32_value;
        /// <summary>
        /// Stored and encoded as the raw integer with no conversion; null omits field 1, while a
        /// set zero is still written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"uint32_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? uint32_value
        {
          get { return _uint32_value; }
          set { _uint32_value = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
