/*
 * Holds a full set of unload settings for protobuf-net under tags 1 to 7: a vin_active flag, a
 * fill strategy, three percentages, a cart fill profile and a middle percentage.
 * SystemConfigurations also uses both nested enums and carries the same settings without
 * vin_active, with each tag one lower. Bytes from one message therefore cannot be read as the
 * other. Every field is nullable and is omitted on the wire when null.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.combineautounload {
    [global::ProtoBuf.ProtoContractAttribute(Name=@"StoredSystemConfigurations")]
    public class StoredSystemConfigurations : global::ProtoBuf.IExtensible
    {
        
        /// <summary>
        /// Tag 1 is a plain bool varint. Null, false and true remain three distinguishable states
        /// after a round trip.
        /// </summary>
        private bool? _vin_active = default(bool?);
        
        /// <summary>
        /// MIDDLE_FORWARD_BACK (0) is the only member, so any set fill_strategy encodes as varint 0
        /// and an unset one is absent.
        /// </summary>
        [global::ProtoBuf.ProtoContractAttribute(Name=@"ECAUFillStrategy")]
        public enum ECAUFillStrategy
        {
            
            [global::ProtoBuf.ProtoEnumAttribute(Name=@"MIDDLE_FORWARD_BACK", Value=0)]
            MIDDLE_FORWARD_BACK = 0
        }
        
        /// <summary>
        /// Profiles run from CFP_NONE (0) to CFP_MOST_FULL (5), and the wire carries these
        /// integers. Inserting a member without keeping the existing Values would shift the meaning
        /// of stored data.
        /// </summary>
        [global::ProtoBuf.ProtoContractAttribute(Name=@"ECAUCartFillProfile")]
        public enum ECAUCartFillProfile
        {
            
            [global::ProtoBuf.ProtoEnumAttribute(Name=@"CFP_NONE", Value=0)]
            CFP_NONE = 0,
            
            [global::ProtoBuf.ProtoEnumAttribute(Name=@"CFP_LEAST_FULL", Value=1)]
            CFP_LEAST_FULL = 1,
            
            [global::ProtoBuf.ProtoEnumAttribute(Name=@"CFP_LESS_FULL", Value=2)]
            CFP_LESS_FULL = 2,
            
            [global::ProtoBuf.ProtoEnumAttribute(Name=@"CFP_FULL", Value=3)]
            CFP_FULL = 3,
            
            [global::ProtoBuf.ProtoEnumAttribute(Name=@"CFP_MORE_FULL", Value=4)]
            CFP_MORE_FULL = 4,
            
            [global::ProtoBuf.ProtoEnumAttribute(Name=@"CFP_MOST_FULL", Value=5)]
            CFP_MOST_FULL = 5
        }
        
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"vin_active", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool? vin_active {
            get { return _vin_active; }
            set { _vin_active = value; }
        }
        
        private StoredSystemConfigurations.ECAUFillStrategy? _fill_strategy = default(StoredSystemConfigurations.ECAUFillStrategy?);
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"fill_strategy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public StoredSystemConfigurations.ECAUFillStrategy? fill_strategy {
            get { return _fill_strategy; }
            set { _fill_strategy = value; }
        }
        
        /// <summary>
        /// The percentage fields are unsigned, and this class places no bound on them. 120 or
        /// 4000000000 serialize just as readily as 50, so any range check has to happen where the
        /// values are set or read.
        /// </summary>
        private uint? _target_fill_level_percent = default(uint?);
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"target_fill_level_percent", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? target_fill_level_percent {
            get { return _target_fill_level_percent; }
            set { _target_fill_level_percent = value; }
        }
        
        private uint? _front_deadband_percent = default(uint?);
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"front_deadband_percent", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? front_deadband_percent {
            get { return _front_deadband_percent; }
            set { _front_deadband_percent = value; }
        }
        
        private uint? _rear_deadband_percent = default(uint?);
        [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"rear_deadband_percent", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? rear_deadband_percent {
            get { return _rear_deadband_percent; }
            set { _rear_deadband_percent = value; }
        }
        
        /// <summary>
        /// This is tag 6 here but tag 5 in SystemConfigurations, so mapping between the two
        /// messages must go property by property.
        /// </summary>
        private StoredSystemConfigurations.ECAUCartFillProfile? _cart_fill_profile = default(StoredSystemConfigurations.ECAUCartFillProfile?);
        [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name=@"cart_fill_profile", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public StoredSystemConfigurations.ECAUCartFillProfile? cart_fill_profile {
            get { return _cart_fill_profile; }
            set { _cart_fill_profile = value; }
        }
        
        /// <summary>
        /// Tag 7 is the highest tag used. Adding a setting needs a new, unused tag number so that
        /// data written earlier still decodes.
        /// </summary>
        private uint? _cart_middle_percent = default(uint?);
        [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name=@"cart_middle_percent", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? cart_middle_percent {
            get { return _cart_middle_percent; }
            set { _cart_middle_percent = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
