/*
 * Pairs two optional signed integers as the protobuf message BoundaryOffset, which protobuf-net
 * maps to fields 1 and 2. Either field may be absent independently of the other.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower
{
    [global::ProtoBuf.ProtoContract(Name=@"BoundaryOffset")]
    public partial class BoundaryOffset : global::ProtoBuf.IExtensible
    {
        private int? _offset_clockwise;
        private int? _offset_cclockwise;

        /// <summary>
        /// ZigZag encoding keeps small negatives short: -1 becomes 1 and 2 becomes 4. So -1 is
        /// written as 08 01 rather than as a ten-byte varint.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"offset_clockwise", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        public int? offset_clockwise
        {
            get { return _offset_clockwise; }
            set { _offset_clockwise = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"offset_cclockwise", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        public int? offset_cclockwise
        {
            get { return _offset_cclockwise; }
            set { _offset_cclockwise = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

}
