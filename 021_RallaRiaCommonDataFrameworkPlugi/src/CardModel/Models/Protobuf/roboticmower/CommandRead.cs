/*
 * Pairs a repeated ParameterRWPItem list with an optional unsigned number, time_request, as a
 * protobuf message.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower

{
    [global::ProtoBuf.ProtoContract(Name=@"CommandRead")]
    public  class CommandRead : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Readonly and setter-less: decoding appends to this same instance, and each item is
        /// written as its own field 1 record, so three items produce three length-prefixed records.
        /// </summary>
        private readonly System.Collections.Generic.List<ParameterRWPItem> _item = new System.Collections.Generic.List<ParameterRWPItem>();
        [global::ProtoBuf.ProtoMember(1, Name=@"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ParameterRWPItem> item
        {
          get { return _item; }
        }

        private uint? _time_request;
        /// <summary>
        /// Null omits field 2; a set value is an unsigned varint, so 0 is still sent once assigned.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"time_request", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? time_request
        {
          get { return _time_request; }
          set { _time_request = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
