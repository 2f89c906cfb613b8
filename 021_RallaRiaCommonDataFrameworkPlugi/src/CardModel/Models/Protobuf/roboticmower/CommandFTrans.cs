/*
 * Wraps an FTransStructure as optional field 1 of a protobuf message, so the nested structure
 * travels length-prefixed inside this one.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower

{
    [global::ProtoBuf.ProtoContract(Name=@"CommandFTrans")]
    public  class CommandFTrans : global::ProtoBuf.IExtensible
    {
        private FTransStructure _ftrans_structure;
        /// <summary>
        /// Null omits the field; when set, the nested message is serialized and its byte length is
        /// written in front of it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ftrans_structure", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public FTransStructure ftrans_structure
        {
          get { return _ftrans_structure; }
          set { _ftrans_structure = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
