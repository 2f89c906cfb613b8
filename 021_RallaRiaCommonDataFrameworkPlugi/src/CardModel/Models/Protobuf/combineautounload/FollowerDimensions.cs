/*
 * Describes four lengths of a vehicle and its cart in millimetres, each an optional uint that
 * protobuf-net serializes under tags 1 to 4. Absent values stay null, so a missing length can be
 * told apart from a measured 0 mm.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.combineautounload {
    [global::ProtoBuf.ProtoContractAttribute(Name=@"FollowerDimensions")]
    public class FollowerDimensions : global::ProtoBuf.IExtensible
    {
        
        /// <summary>
        /// Unsigned varints: 4500 mm encodes as two bytes (0x94 0x23) after the tag byte. Values
        /// run from 0 to 4294967295, and negative distances cannot be stored.
        /// </summary>
        private uint? _rear_axle_to_hitch_mm = default(uint?);
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"rear_axle_to_hitch_mm", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? rear_axle_to_hitch_mm {
            get { return _rear_axle_to_hitch_mm; }
            set { _rear_axle_to_hitch_mm = value; }
        }
        
        private uint? _gps_to_rear_axle_mm = default(uint?);
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"gps_to_rear_axle_mm", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? gps_to_rear_axle_mm {
            get { return _gps_to_rear_axle_mm; }
            set { _gps_to_rear_axle_mm = value; }
        }
        
        /// <summary>
        /// cart_length_mm and cart_front_to_hitch_mm are independent fields. Nothing here checks
        /// that one is consistent with the other.
        /// </summary>
        private uint? _cart_length_mm = default(uint?);
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"cart_length_mm", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? cart_length_mm {
            get { return _cart_length_mm; }
            set { _cart_length_mm = value; }
        }
        
        private uint? _cart_front_to_hitch_mm = default(uint?);
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"cart_front_to_hitch_mm", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? cart_front_to_hitch_mm {
            get { return _cart_front_to_hitch_mm; }
            set { _cart_front_to_hitch_mm = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
