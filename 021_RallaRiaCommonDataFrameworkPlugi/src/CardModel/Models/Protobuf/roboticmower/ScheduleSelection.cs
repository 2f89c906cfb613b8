/*
 * Wraps one optional ScheduleSelection_E value as the protobuf message ScheduleSelection on field
 * 1.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower
{
    [global::ProtoBuf.ProtoContract(Name=@"ScheduleSelection")]
    public partial class ScheduleSelection : global::ProtoBuf.IExtensible
    {
        private ScheduleSelection_E? _ScheduleSelection_value;

        /// <summary>
        /// Stored as the varint of the enum's underlying number, so the valid numbers are whatever
        /// ScheduleSelection_E defines. This class adds no check of its own.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ScheduleSelection_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ScheduleSelection_E? ScheduleSelection_value
        {
            get { return _ScheduleSelection_value; }
            set { _ScheduleSelection_value = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
