/*
 * Defines a protobuf-net contract for a remote machine command. The message carries optional
 * protocol version numbers, an expiry time and one of three command kinds, and each is bound to a
 * fixed wire tag. protobuf-net reads and writes the class through its attributes. A member left
 * null is left out of the encoded bytes. Fields with tags this class does not declare are kept in
 * the extension object, so they survive a decode followed by a re-encode.
 */
using System;
using ProtoBuf;


    namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.readytorun
    {
        [global::System.Serializable, ProtoBuf.ProtoContract(Name = @"RemoteMachineCommand")]
        public partial class RemoteMachineCommand : ProtoBuf.IExtensible
        {
            /// <summary>
            /// Tags 1 and 2 hold the protocol version as varints. The tag numbers, not the property
            /// names, identify fields on the wire, so changing them would break already encoded
            /// messages.
            /// </summary>
            private uint? _proto_major_version = null;

            [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"proto_major_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public uint? proto_major_version
            {
                get { return this._proto_major_version; }
                set { this._proto_major_version = value; }
            }
            private uint? _proto_minor_version = null;

            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"proto_minor_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public uint? proto_minor_version
            {
                get { return this._proto_minor_version; }
                set { this._proto_minor_version = value; }
            }

            /// <summary>
            /// Written as a standard varint of the 64-bit value, so a negative value takes ten
            /// bytes on the wire.
            /// </summary>
            private long? _expiration_time = null;

            [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"expiration_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public long? expiration_time
            {
                get { return this._expiration_time; }
                set { this._expiration_time = value; }
            }

            /// <summary>
            /// Null means the field is absent, which is not the same as CT_STOP_MACHINE. Because
            /// that member has the value 0, a stop is only sent when this property is set to it
            /// explicitly.
            /// </summary>
            private RemoteMachineCommand.ECommandType? _command_type = null;

            [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"command_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public RemoteMachineCommand.ECommandType? command_type
            {
                get { return this._command_type; }
                set { this._command_type = value; }
            }

            #region IExtensible Members
            /// <summary>
            /// Holds unrecognised fields captured while decoding. Extensible.GetExtensionObject
            /// creates it only when createIfMissing is true.
            /// </summary>
            private IExtension extensionObject;

            IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

            #endregion
            /// <summary>
            /// The member values are the integers sent on the wire. Renumbering or reusing one
            /// would change how existing messages decode.
            /// </summary>
            [global::ProtoBuf.ProtoContract(Name = @"ECommandType")]
            public enum ECommandType
            {
                [global::ProtoBuf.ProtoEnum(Name = @"CT_STOP_MACHINE", Value = 0)]
                CT_STOP_MACHINE = 0,
                [global::ProtoBuf.ProtoEnum(Name = @"CT_START_MACHINE", Value = 1)]
                CT_START_MACHINE = 1,
                [global::ProtoBuf.ProtoEnum(Name = @"CT_EXTEND_RUN_TIME", Value = 2)]
                CT_EXTEND_RUN_TIME = 2,
            }
        }
}
