/*
 * Bundles an admin header and nine command messages into one protobuf envelope, fields 1 to 10,
 * each a nullable nested message. Nothing in the class enforces that only one command is set; a
 * sender may fill several, each non-null one is serialized, and a receiver sees absent ones as
 * null. Fields with numbers not mapped here are retained through the extension object and written
 * back on reserialization.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower

{
    [global::ProtoBuf.ProtoContract(Name=@"Payload")]
    public  class Payload : global::ProtoBuf.IExtensible
    {
        private PayloadAdmin _payload_admin;
        /// <summary>
        /// PayloadAdmin takes field 1 and is independent of the commands, so it can carry
        /// protocol_error or response alongside any command.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"payload_admin", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public PayloadAdmin payload_admin
        {
          get { return _payload_admin; }
          set { _payload_admin = value; }
        }
        private CommandIdentify _command_identify;
        /// <summary>
        /// Fields 2 through 10 each hold one command type; the number, not the property name or its
        /// position in the class, identifies the command on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"command_identify", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public CommandIdentify command_identify
        {
          get { return _command_identify; }
          set { _command_identify = value; }
        }
        private CommandRead _command_read;
        /// <summary>
        /// A present but empty CommandRead encodes as key 0x1A with length 0, which a decoder sees
        /// as non-null, distinct from a null command_read.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"command_read", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public CommandRead command_read
        {
          get { return _command_read; }
          set { _command_read = value; }
        }
        private CommandWrite _command_write;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"command_write", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public CommandWrite command_write
        {
          get { return _command_write; }
          set { _command_write = value; }
        }
        private CommandPush _command_push;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"command_push", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public CommandPush command_push
        {
          get { return _command_push; }
          set { _command_push = value; }
        }
        private CommandAction _command_action;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"command_action", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public CommandAction command_action
        {
          get { return _command_action; }
          set { _command_action = value; }
        }
        private CommandTeleop _command_teleop;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"command_teleop", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public CommandTeleop command_teleop
        {
          get { return _command_teleop; }
          set { _command_teleop = value; }
        }
        private CommandReprog _command_reprog;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"command_reprog", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public CommandReprog command_reprog
        {
          get { return _command_reprog; }
          set { _command_reprog = value; }
        }
        private CommandFTrans _command_ftrans;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"command_ftrans", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public CommandFTrans command_ftrans
        {
          get { return _command_ftrans; }
          set { _command_ftrans = value; }
        }
        private CommandLogging _command_logging;
        /// <summary>
        /// Field 10 is the highest number used here; a new command needs an unused number so
        /// existing encodings keep decoding the same way.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"command_logging", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public CommandLogging command_logging
        {
          get { return _command_logging; }
          set { _command_logging = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
