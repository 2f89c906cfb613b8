/*
 * Carries the adjustable unload settings without the vin_active flag, serialized by protobuf-net
 * under tags 1 to 6. It reuses the fill strategy and cart fill profile enums from
 * StoredSystemConfigurations. Both messages therefore share enum values even though their tag
 * numbers differ.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.combineautounload {
    [global::ProtoBuf.ProtoContractAttribute(Name=@"SystemConfigurations")]
    public class SystemConfigurations : global::ProtoBuf.IExtensible
    {
        
        /// <summary>
        /// Tag 1 here is fill_strategy, whereas tag 1 in StoredSystemConfigurations is vin_active.
        /// Decoding one message's bytes with the other contract would read a bool as this enum.
        /// </summary>
        private StoredSystemConfigurations.ECAUFillStrategy? _fill_strategy = default(StoredSystemConfigurations.ECAUFillStrategy?);
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"fill_strategy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public StoredSystemConfigurations.ECAUFillStrategy? fill_strategy {
            get { return _fill_strategy; }
            set { _fill_strategy = value; }
        }
        
        /// <summary>
        /// Percentages are unsigned varints with no bounds enforced. A value of 100 takes one byte,
        /// and 200 takes two (0xC8 0x01).
        /// </summary>
        private uint? _target_fill_level_percent = default(uint?);
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"target_fill_level_percent", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? target_fill_level_percent {
            get { return _target_fill_level_percent; }
            set { _target_fill_level_percent = value; }
        }
        
        private uint? _front_deadband_percent = default(uint?);
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"front_deadband_percent", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? front_deadband_percent {
            get { return _front_deadband_percent; }
            set { _front_deadband_percent = value; }
        }
        
        private uint? _rear_deadband_percent = default(uint?);
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"rear_deadband_percent", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? rear_deadband_percent {
            get { return _rear_deadband_percent; }
            set { _rear_deadband_percent = value; }
        }
        
        /// <summary>
        /// An unset profile stays null and is not written, which differs from an explicit CFP_NONE
        /// (value 0).
        /// </summary>
        private StoredSystemConfigurations.ECAUCartFillProfile? _cart_fill_profile = default(StoredSystemConfigurations.ECAUCartFillProfile?);
        [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"cart_fill_profile", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public StoredSystemConfigurations.ECAUCartFillProfile? cart_fill_profile {
            get { return _cart_fill_profile; }
            set { _cart_fill_profile = value; }
        }
        
        /// <summary>
        /// The last field takes tag 6, one below its counterpart in the stored message.
        /// </summary>
        private uint? _cart_middle_percent = default(uint?);
        [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name=@"cart_middle_percent", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? cart_middle_percent {
            get { return _cart_middle_percent; }
            set { _cart_middle_percent = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
