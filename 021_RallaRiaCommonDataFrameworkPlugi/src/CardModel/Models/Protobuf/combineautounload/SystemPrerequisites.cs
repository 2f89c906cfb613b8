/*
 * Collects eight prerequisite readings for protobuf-net: seven nullable bool flags under tags 1 to
 * 7 and a three-member tractor cart calibration enum under tag 8. The class only transports values
 * and never combines the flags into an overall result. Each consumer therefore decides how to
 * treat a null, a false or any enum value. Fields this contract does not name are retained in the
 * extension object.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.combineautounload {
    [global::ProtoBuf.ProtoContractAttribute(Name=@"SystemPrerequisites")]
    public class SystemPrerequisites : global::ProtoBuf.IExtensible
    {
        
        /// <summary>
        /// Each flag is encoded as varint 0 or 1 when set, and null means the reading was not
        /// included.
        /// </summary>
        private bool? _combine_app_ethernet_status = default(bool?);
        
        /// <summary>
        /// Member names are used as declared. The wire carries only 0, 1 or 2 for this field, so
        /// readers should compare against the named members rather than assume two states.
        /// </summary>
        [global::ProtoBuf.ProtoContractAttribute(Name=@"ECAUTractorCartCalibrations")]
        public enum ECAUTractorCartCalibrations
        {
            
            [global::ProtoBuf.ProtoEnumAttribute(Name=@"TCC_MOT_PRESENT", Value=0)]
            TCC_MOT_PRESENT = 0,
            
            [global::ProtoBuf.ProtoEnumAttribute(Name=@"TCC_PRESENT", Value=1)]
            TCC_PRESENT = 1,
            
            [global::ProtoBuf.ProtoEnumAttribute(Name=@"TCC_ERROR", Value=2)]
            TCC_ERROR = 2
        }
        
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"combine_app_ethernet_status", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool? combine_app_ethernet_status {
            get { return _combine_app_ethernet_status; }
            set { _combine_app_ethernet_status = value; }
        }
        
        /// <summary>
        /// au_can_state keeps its name as given to the serializer. Like the other flags, it is set
        /// and read independently of the rest.
        /// </summary>
        private bool? _au_can_state = default(bool?);
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"au_can_state", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool? au_can_state {
            get { return _au_can_state; }
            set { _au_can_state = value; }
        }
        
        private bool? _left_camera_status = default(bool?);
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"left_camera_status", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool? left_camera_status {
            get { return _left_camera_status; }
            set { _left_camera_status = value; }
        }
        
        private bool? _right_camera_status = default(bool?);
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"right_camera_status", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool? right_camera_status {
            get { return _right_camera_status; }
            set { _right_camera_status = value; }
        }
        
        private bool? _controller_health_status = default(bool?);
        [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"controller_health_status", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool? controller_health_status {
            get { return _controller_health_status; }
            set { _controller_health_status = value; }
        }
        
        private bool? _auger_profile_status = default(bool?);
        [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name=@"auger_profile_status", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool? auger_profile_status {
            get { return _auger_profile_status; }
            set { _auger_profile_status = value; }
        }
        
        private bool? _camera_vehicle_calibration_status = default(bool?);
        [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name=@"camera_vehicle_calibration_status", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool? camera_vehicle_calibration_status {
            get { return _camera_vehicle_calibration_status; }
            set { _camera_vehicle_calibration_status = value; }
        }
        
        /// <summary>
        /// Tag 8 is the only enum field in this message. It uses TwosComplement, so each defined
        /// value is a one-byte varint.
        /// </summary>
        private SystemPrerequisites.ECAUTractorCartCalibrations? _tractor_cart_calibrations = default(SystemPrerequisites.ECAUTractorCartCalibrations?);
        [global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = false, Name=@"tractor_cart_calibrations", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public SystemPrerequisites.ECAUTractorCartCalibrations? tractor_cart_calibrations {
            get { return _tractor_cart_calibrations; }
            set { _tractor_cart_calibrations = value; }
        }
        /// <summary>
        /// protobuf-net fills this lazily with any field tags beyond 1 to 8 found while reading,
        /// and writes them back when the object is serialized again.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
