/*
 * Wraps a ReprogrammingFrame as optional field 1 of its own protobuf message, with unmapped
 * incoming fields kept via the extension object.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower

{
    [global::ProtoBuf.ProtoContract(Name=@"CommandReprog")]
    public  class CommandReprog : global::ProtoBuf.IExtensible
    {
        private ReprogrammingFrame _reprog_structure;
        /// <summary>
        /// A null frame is not written; a set one is encoded as a nested, length-prefixed message,
        /// and decoding leaves it null if field 1 never appears.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"reprog_structure", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ReprogrammingFrame reprog_structure
        {
          get { return _reprog_structure; }
          set { _reprog_structure = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
