/*
 * Wraps a single optional flag as the protobuf message EngineeringModeEnabled on field 1, in the
 * same nullable-boolean shape as the other flag messages here.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower
{
    [global::ProtoBuf.ProtoContract(Name=@"EngineeringModeEnabled")]
    public partial class EngineeringModeEnabled : global::ProtoBuf.IExtensible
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
        /// This is an explicit interface implementation, so GetExtensionObject is reachable only
        /// through IExtensible, which is how protobuf-net calls it.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

}
