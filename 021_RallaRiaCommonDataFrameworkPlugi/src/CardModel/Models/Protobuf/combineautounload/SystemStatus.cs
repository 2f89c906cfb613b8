/*
 * Reports the current unload system state as a nullable enum (tag 1), together with two optional
 * unsigned codes, entry_code and exit_code (tags 2 and 3), for protobuf-net. The codes are plain
 * numbers. Nothing here maps them to meanings or ties them to a particular state.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.combineautounload {
    [global::ProtoBuf.ProtoContractAttribute(Name=@"SystemStatus")]
    public class SystemStatus : global::ProtoBuf.IExtensible
    {
        
        private SystemStatus.ECAUSystemState? _system_state = default(SystemStatus.ECAUSystemState?);
        
        /// <summary>
        /// States are numbered 0 to 6 in declaration order and travel as those integers, so
        /// SS_AUGER_OVERCART is sent as varint 5. Reordering or renumbering members changes how
        /// existing messages are read.
        /// </summary>
        [global::ProtoBuf.ProtoContractAttribute(Name=@"ECAUSystemState")]
        public enum ECAUSystemState
        {
            
            [global::ProtoBuf.ProtoEnumAttribute(Name=@"SS_NONE", Value=0)]
            SS_NONE = 0,
            
            [global::ProtoBuf.ProtoEnumAttribute(Name=@"SS_AUTO_UNLOAD_MASTER_ON", Value=1)]
            SS_AUTO_UNLOAD_MASTER_ON = 1,
            
            [global::ProtoBuf.ProtoEnumAttribute(Name=@"SS_UNLOADING_AUGER_OUT", Value=2)]
            SS_UNLOADING_AUGER_OUT = 2,
            
            [global::ProtoBuf.ProtoEnumAttribute(Name=@"SS_MACHINE_SYNC_ENGAGED", Value=3)]
            SS_MACHINE_SYNC_ENGAGED = 3,
            
            [global::ProtoBuf.ProtoEnumAttribute(Name=@"SS_FILL_ESTIMATION_LOCKED_ON", Value=4)]
            SS_FILL_ESTIMATION_LOCKED_ON = 4,
            
            [global::ProtoBuf.ProtoEnumAttribute(Name=@"SS_AUGER_OVERCART", Value=5)]
            SS_AUGER_OVERCART = 5,
            
            [global::ProtoBuf.ProtoEnumAttribute(Name=@"SS_AUTO_UNLOAD_ACTIVE", Value=6)]
            SS_AUTO_UNLOAD_ACTIVE = 6
        }
        
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"system_state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public SystemStatus.ECAUSystemState? system_state {
            get { return _system_state; }
            set { _system_state = value; }
        }
        
        /// <summary>
        /// entry_code and exit_code are independent unsigned varints. A code of 0 is written when
        /// set and differs from a null, absent one.
        /// </summary>
        private uint? _entry_code = default(uint?);
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"entry_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? entry_code {
            get { return _entry_code; }
            set { _entry_code = value; }
        }
        
        private uint? _exit_code = default(uint?);
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"exit_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? exit_code {
            get { return _exit_code; }
            set { _exit_code = value; }
        }
        /// <summary>
        /// Holds unknown fields read from the wire so that they are written back unchanged,
        /// alongside the three known tags.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
