/*
 * Wraps a single optional enum as a protobuf message so protobuf-net can encode and decode it, and
 * incoming fields it does not map are kept through the extension hook.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower

{
    [global::ProtoBuf.ProtoContract(Name=@"CommandAction")]
    public  class CommandAction : global::ProtoBuf.IExtensible
    {
        private Action_E? _action_value;
        /// <summary>
        /// Null leaves field 1 out entirely; a set value is written as a plain varint of the enum's
        /// integer value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"action_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public Action_E? action_value
        {
          get { return _action_value; }
          set { _action_value = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
