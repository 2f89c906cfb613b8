/*
 * Models the protobuf message BehaviorMessageEnabled as a single nullable boolean on field 1, with
 * unknown fields kept aside by protobuf-net.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower
{
    [global::ProtoBuf.ProtoContract(Name=@"BehaviorMessageEnabled")]
    public partial class BehaviorMessageEnabled : global::ProtoBuf.IExtensible
    {
        private bool? _bool_value;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"bool_value", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool? bool_value
        {
            get { return _bool_value; }
            set { _bool_value = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// With createIfMissing true, the helper allocates the store in extensionObject on first
        /// use, so unknown tags read earlier are written back out on the next serialize.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

}
