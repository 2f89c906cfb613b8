/*
 * Holds one optional signed integer as the protobuf message OuterBoundaryDistance, encoded by
 * protobuf-net as sint32 on field 1.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower
{
    [global::ProtoBuf.ProtoContract(Name=@"OuterBoundaryDistance")]
    public partial class OuterBoundaryDistance : global::ProtoBuf.IExtensible
    {
        private int? _sint32_value;

        /// <summary>
        /// For example, -10 ZigZags to 19 and is written as 08 13, while 10 becomes 20 and is
        /// written as 08 14.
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
