/*
 * Wraps one optional unsigned 32-bit number as a protobuf message, keeping unmapped fields through
 * the extension hook.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower

{
    [global::ProtoBuf.ProtoContract(Name=@"RmgBoardTemperature")]
    public  class RmgBoardTemperature : global::ProtoBuf.IExtensible
    {
        private uint? _uint32_value;
        /// <summary>
        /// No unit or scaling is applied here; the raw value is written as an unsigned varint, e.g.
        /// 25 in one byte, 1000 in two.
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
