/*
 * Reports a single calibration step through protobuf-net as a nullable enum under tag 1. The enum
 * values are not contiguous: they fall in separate bands at 0 to 2, 10 to 30, 40 and 50 to 55.
 * Fields outside this contract are held in the extension object and survive a read followed by a
 * write.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.combineautounload {
    [global::ProtoBuf.ProtoContractAttribute(Name=@"CalibrationStatus")]
    public class CalibrationStatus : global::ProtoBuf.IExtensible
    {
        
        /// <summary>
        /// Null means the sender included no step. CS_NO_CALIBRATION_IN_PROGRESS is value 0 and is
        /// a distinct state that is sent explicitly.
        /// </summary>
        private CalibrationStatus.ECAUCalibrationStep? _calibration_step = default(CalibrationStatus.ECAUCalibrationStep?);
        
        /// <summary>
        /// Wire values come from each member's Value, not its position. CS_CALIBRATION_SUCCESSFUL
        /// is the seventh member but encodes as 40, and CS_ERROR_COULD_NOT_CONVERGE_ON_SOLUTION
        /// encodes as 55. Any code that tests ranges of these numbers depends on the gaps staying
        /// as they are.
        /// </summary>
        [global::ProtoBuf.ProtoContractAttribute(Name=@"ECAUCalibrationStep")]
        public enum ECAUCalibrationStep
        {
            
            [global::ProtoBuf.ProtoEnumAttribute(Name=@"CS_NO_CALIBRATION_IN_PROGRESS", Value=0)]
            CS_NO_CALIBRATION_IN_PROGRESS = 0,
            
            [global::ProtoBuf.ProtoEnumAttribute(Name=@"CS_AUGER_MUST_BE_FULLY_SWUNG_OUT", Value=1)]
            CS_AUGER_MUST_BE_FULLY_SWUNG_OUT = 1,
            
            [global::ProtoBuf.ProtoEnumAttribute(Name=@"CS_MACHINE_SYNC_MUST_BE_ON_FOR_LEADER_AND_FOLLOWER", Value=2)]
            CS_MACHINE_SYNC_MUST_BE_ON_FOR_LEADER_AND_FOLLOWER = 2,
            
            [global::ProtoBuf.ProtoEnumAttribute(Name=@"CS_CALIBRATION_IN_PROGRESS_FINDING_FRONT_EDGE", Value=10)]
            CS_CALIBRATION_IN_PROGRESS_FINDING_FRONT_EDGE = 10,
            
            [global::ProtoBuf.ProtoEnumAttribute(Name=@"CS_CALIBRATION_IN_PROGRESS_FINDING_REAR_EDGE", Value=20)]
            CS_CALIBRATION_IN_PROGRESS_FINDING_REAR_EDGE = 20,
            
            [global::ProtoBuf.ProtoEnumAttribute(Name=@"CS_CALIBRATION_IN_PROGRESS_SWEEPING_CART_FORWARD", Value=30)]
            CS_CALIBRATION_IN_PROGRESS_SWEEPING_CART_FORWARD = 30,
            
            [global::ProtoBuf.ProtoEnumAttribute(Name=@"CS_CALIBRATION_SUCCESSFUL", Value=40)]
            CS_CALIBRATION_SUCCESSFUL = 40,
            
            [global::ProtoBuf.ProtoEnumAttribute(Name=@"CS_ERROR_AUGER_NOT_FULLY_SWUNG_OUT", Value=50)]
            CS_ERROR_AUGER_NOT_FULLY_SWUNG_OUT = 50,
            
            [global::ProtoBuf.ProtoEnumAttribute(Name=@"CS_ERROR_MACHINE_SYNC_INFORMATION_NOT_RECEIVED", Value=51)]
            CS_ERROR_MACHINE_SYNC_INFORMATION_NOT_RECEIVED = 51,
            
            [global::ProtoBuf.ProtoEnumAttribute(Name=@"CS_ERROR_CART_FRONT_NOT_IN_CORRECT_POSITION", Value=52)]
            CS_ERROR_CART_FRONT_NOT_IN_CORRECT_POSITION = 52,
            
            [global::ProtoBuf.ProtoEnumAttribute(Name=@"CS_ERROR_CART_REAR_NOT_IN_CORRECT_POSITION", Value=53)]
            CS_ERROR_CART_REAR_NOT_IN_CORRECT_POSITION = 53,
            
            [global::ProtoBuf.ProtoEnumAttribute(Name=@"CS_ERROR_CART_SWEEP_NOT_COMPLETED", Value=54)]
            CS_ERROR_CART_SWEEP_NOT_COMPLETED = 54,
            
            [global::ProtoBuf.ProtoEnumAttribute(Name=@"CS_ERROR_COULD_NOT_CONVERGE_ON_SOLUTION", Value=55)]
            CS_ERROR_COULD_NOT_CONVERGE_ON_SOLUTION = 55
        }
        
        /// <summary>
        /// TwosComplement writes the enum's integer as an ordinary varint. Every value here is
        /// under 128, so a set field costs one tag byte and one value byte.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"calibration_step", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public CalibrationStatus.ECAUCalibrationStep? calibration_step {
            get { return _calibration_step; }
            set { _calibration_step = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
