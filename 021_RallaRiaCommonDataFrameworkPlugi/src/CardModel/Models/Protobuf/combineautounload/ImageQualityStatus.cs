/*
 * Gives four independent image-quality readings (dust, dirty lens, over-exposure and low light)
 * under tags 1 to 4 for protobuf-net. Each reading is a nullable value of one shared three-level
 * enum. A reading left null is not written, so a receiver sees it as unreported rather than as
 * S_NONE.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.combineautounload {
    [global::ProtoBuf.ProtoContractAttribute(Name=@"ImageQualityStatus")]
    public class ImageQualityStatus : global::ProtoBuf.IExtensible
    {
        
        private ImageQualityStatus.ECAUStatus? _Dust_Status = default(ImageQualityStatus.ECAUStatus?);
        
        /// <summary>
        /// All four properties share this enum. Its integers rise in the listed order from S_NONE
        /// (0) through S_MODERATE (1) to S_SEVERE (2), and those integers are what the wire
        /// carries.
        /// </summary>
        [global::ProtoBuf.ProtoContractAttribute(Name=@"ECAUStatus")]
        public enum ECAUStatus
        {
            
            [global::ProtoBuf.ProtoEnumAttribute(Name=@"S_NONE", Value=0)]
            S_NONE = 0,
            
            [global::ProtoBuf.ProtoEnumAttribute(Name=@"S_MODERATE", Value=1)]
            S_MODERATE = 1,
            
            [global::ProtoBuf.ProtoEnumAttribute(Name=@"S_SEVERE", Value=2)]
            S_SEVERE = 2
        }
        
        /// <summary>
        /// Dust_Status and the other readings keep their mixed-case names exactly as passed to the
        /// serializer.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"Dust_Status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ImageQualityStatus.ECAUStatus? Dust_Status {
            get { return _Dust_Status; }
            set { _Dust_Status = value; }
        }
        
        /// <summary>
        /// Each reading has its own tag, so a message can carry any subset of them. For example,
        /// setting Dirty_Lens_Status to S_SEVERE writes varint 2 under field 2 and leaves the other
        /// fields untouched.
        /// </summary>
        private ImageQualityStatus.ECAUStatus? _Dirty_Lens_Status = default(ImageQualityStatus.ECAUStatus?);
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"Dirty_Lens_Status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ImageQualityStatus.ECAUStatus? Dirty_Lens_Status {
            get { return _Dirty_Lens_Status; }
            set { _Dirty_Lens_Status = value; }
        }
        
        private ImageQualityStatus.ECAUStatus? _Over_Exposure_Status = default(ImageQualityStatus.ECAUStatus?);
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"Over_Exposure_Status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ImageQualityStatus.ECAUStatus? Over_Exposure_Status {
            get { return _Over_Exposure_Status; }
            set { _Over_Exposure_Status = value; }
        }
        
        private ImageQualityStatus.ECAUStatus? _Low_Light_Status = default(ImageQualityStatus.ECAUStatus?);
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"Low_Light_Status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ImageQualityStatus.ECAUStatus? Low_Light_Status {
            get { return _Low_Light_Status; }
            set { _Low_Light_Status = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
