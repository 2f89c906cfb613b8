/*
 * Pairs an application identifier string (tag 1) with an optional result code from the nested
 * error enum (tag 2). Both are serialized by protobuf-net and left null when not present.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.combineautounload {
    [global::ProtoBuf.ProtoContractAttribute(Name=@"Connect")]
    public class Connect : global::ProtoBuf.IExtensible
    {
        
        private string _app_id = null;
        
        /// <summary>
        /// ET_OK is 0 and the other members are 1 to 3. An Error_Type of null is not the same as
        /// ET_OK, because only a set value is written.
        /// </summary>
        [global::ProtoBuf.ProtoContractAttribute(Name=@"ECAUErrorType")]
        public enum ECAUErrorType
        {
            
            [global::ProtoBuf.ProtoEnumAttribute(Name=@"ET_OK", Value=0)]
            ET_OK = 0,
            
            [global::ProtoBuf.ProtoEnumAttribute(Name=@"ET_NOT_SUPPORTED", Value=1)]
            ET_NOT_SUPPORTED = 1,
            
            [global::ProtoBuf.ProtoEnumAttribute(Name=@"ET_MAX_NUMBER_REACHED", Value=2)]
            ET_MAX_NUMBER_REACHED = 2,
            
            [global::ProtoBuf.ProtoEnumAttribute(Name=@"ET_ANY_OTHER_ERROR", Value=3)]
            ET_ANY_OTHER_ERROR = 3
        }
        
        /// <summary>
        /// Written as a length-delimited string. A null value omits the field, and any value is
        /// passed through unchecked.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"app_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string app_id {
            get { return _app_id; }
            set { _app_id = value; }
        }
        
        /// <summary>
        /// The property keeps its mixed-case name Error_Type, matching the Name handed to the
        /// serializer. It is encoded as the enum's varint.
        /// </summary>
        private Connect.ECAUErrorType? _Error_Type = default(Connect.ECAUErrorType?);
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"Error_Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public Connect.ECAUErrorType? Error_Type {
            get { return _Error_Type; }
            set { _Error_Type = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
