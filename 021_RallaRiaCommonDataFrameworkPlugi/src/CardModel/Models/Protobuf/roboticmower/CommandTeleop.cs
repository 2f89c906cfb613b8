/*
 * Wraps a TeleOpMowMode nested message as optional field 1, so it can sit inside another protobuf
 * message.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower

{
    [global::ProtoBuf.ProtoContract(Name=@"CommandTeleop")]
    public  class CommandTeleop : global::ProtoBuf.IExtensible
    {
        private TeleOpMowMode _teleop_mow_mode;
        /// <summary>
        /// Null skips the field; decoding leaves it null unless field 1 appears in the input, and a
        /// set value travels length-prefixed.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"teleop_mow_mode", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public TeleOpMowMode teleop_mow_mode
        {
          get { return _teleop_mow_mode; }
          set { _teleop_mow_mode = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
