/*
 * Has the same shape as CupBoundaryFollowDistanceMax under its own contract name: one optional
 * ZigZag-encoded signed integer on field 1.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower
{
    [global::ProtoBuf.ProtoContract(Name=@"CupBoundaryFollowDistanceMin")]
    public partial class CupBoundaryFollowDistanceMin : global::ProtoBuf.IExtensible
    {
        private int? _sint32_value;

        /// <summary>
        /// Nothing here ties this value to the maximum, so any ordering between the two must be
        /// kept by the code that sets them.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sint32_value", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        public int? sint32_value
        {
            get { return _sint32_value; }
            set { _sint32_value = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

}
