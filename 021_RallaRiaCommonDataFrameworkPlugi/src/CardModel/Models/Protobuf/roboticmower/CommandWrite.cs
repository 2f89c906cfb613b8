/*
 * Carries a repeated ParameterRWPItem list under field 1, in the same layout CommandPush uses.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower

{
    [global::ProtoBuf.ProtoContract(Name=@"CommandWrite")]
    public  class CommandWrite : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Never null and never replaced: protobuf-net adds decoded items to this instance, so
        /// callers populate it with Add rather than assignment, and an empty list contributes no
        /// bytes.
        /// </summary>
        private readonly System.Collections.Generic.List<ParameterRWPItem> _item = new System.Collections.Generic.List<ParameterRWPItem>();
        [global::ProtoBuf.ProtoMember(1, Name=@"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ParameterRWPItem> item
        {
          get { return _item; }
        }

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
