/*
 * Carries a repeated list of ParameterRWPItem entries under field 1, the same list layout that
 * CommandRead and CommandWrite use.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower

{
    [global::ProtoBuf.ProtoContract(Name=@"CommandPush")]
    public  class CommandPush : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The list is created once and has no setter, so protobuf-net fills it by adding each
        /// decoded item; an empty list writes nothing.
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
