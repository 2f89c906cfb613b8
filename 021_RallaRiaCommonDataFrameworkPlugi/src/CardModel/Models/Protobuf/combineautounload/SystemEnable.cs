/*
 * Wraps one nullable on/off state under tag 1 for protobuf-net, sent as the varint value of the
 * nested enum.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.combineautounload {
    [global::ProtoBuf.ProtoContractAttribute(Name=@"SystemEnable")]
    public class SystemEnable : global::ProtoBuf.IExtensible
    {
        
        private SystemEnable.ECAUSystemEnableState? _system_enable_state = default(SystemEnable.ECAUSystemEnableState?);
        
        /// <summary>
        /// SES_NOT_ENABLED is 0 and SES_ENABLED is 1. Because the property is nullable, the message
        /// can express enabled, not enabled, or nothing at all.
        /// </summary>
        [global::ProtoBuf.ProtoContractAttribute(Name=@"ECAUSystemEnableState")]
        public enum ECAUSystemEnableState
        {
            
            [global::ProtoBuf.ProtoEnumAttribute(Name=@"SES_NOT_ENABLED", Value=0)]
            SES_NOT_ENABLED = 0,
            
            [global::ProtoBuf.ProtoEnumAttribute(Name=@"SES_ENABLED", Value=1)]
            SES_ENABLED = 1
        }
        
        /// <summary>
        /// Null is omitted on the wire, so a reader sees it as unset, not as SES_NOT_ENABLED.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"system_enable_state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public SystemEnable.ECAUSystemEnableState? system_enable_state {
            get { return _system_enable_state; }
            set { _system_enable_state = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
