/*
 * Holds one optional unsigned integer as the protobuf message TotalHours on field 1, with
 * unrecognised fields kept by protobuf-net.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower
{
    [global::ProtoBuf.ProtoContract(Name=@"TotalHours")]
    public partial class TotalHours : global::ProtoBuf.IExtensible
    {
        private uint? _uint32_value;

        /// <summary>
        /// Nothing links this value to MowHours, so any relation between the two counts is left to
        /// the code that fills them.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"uint32_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? uint32_value
        {
            get { return _uint32_value; }
            set { _uint32_value = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

}
