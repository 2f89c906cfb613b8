/*
 * Carries one optional calibration command for the protobuf-net serializer. The command is chosen
 * from the nested enum and sent as its numeric value under tag 1.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.combineautounload {
    [global::ProtoBuf.ProtoContractAttribute(Name=@"CalibrationCmd")]
    public class CalibrationCmd : global::ProtoBuf.IExtensible
    {
        
        private CalibrationCmd.ECAUCalibrationCmd? _calibration_cmd = default(CalibrationCmd.ECAUCalibrationCmd?);
        
        /// <summary>
        /// The ProtoEnum Value is what travels on the wire, so CC_NEXT_STEP goes out as varint 2.
        /// Renumbering a member changes the meaning of stored or in-flight messages.
        /// </summary>
        [global::ProtoBuf.ProtoContractAttribute(Name=@"ECAUCalibrationCmd")]
        public enum ECAUCalibrationCmd
        {
            
            [global::ProtoBuf.ProtoEnumAttribute(Name=@"CC_BEGIN", Value=0)]
            CC_BEGIN = 0,
            
            [global::ProtoBuf.ProtoEnumAttribute(Name=@"CC_ABORT", Value=1)]
            CC_ABORT = 1,
            
            [global::ProtoBuf.ProtoEnumAttribute(Name=@"CC_NEXT_STEP", Value=2)]
            CC_NEXT_STEP = 2
        }
        
        /// <summary>
        /// Null leaves tag 1 out entirely. CC_BEGIN has the value 0 but is still written when set,
        /// so it stays distinct from an absent command.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"calibration_cmd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public CalibrationCmd.ECAUCalibrationCmd? calibration_cmd {
            get { return _calibration_cmd; }
            set { _calibration_cmd = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
