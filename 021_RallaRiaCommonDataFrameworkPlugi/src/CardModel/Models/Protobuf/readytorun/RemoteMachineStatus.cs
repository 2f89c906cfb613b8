/*
 * Defines the protobuf-net contract for a status report from a remote machine. It carries the
 * protocol version, a timestamp, ignition and operator-presence flags, a result code and a
 * repeated list of error conditions. Scalar members are nullable, so null marks a field as absent
 * from the message. The error list is never null and stays empty when no conditions were sent.
 * protobuf-net fills an instance through the property setters and by adding to the list. Fields
 * with tags this class does not declare go to the extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;



    namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.readytorun
    {
        [global::System.Serializable, ProtoBuf.ProtoContract(Name = @"RemoteMachineStatus")]
        public partial class RemoteMachineStatus : ProtoBuf.IExtensible
        {
            /// <summary>
            /// The version fields use tags 1 and 2 and start as null, so an instance that never
            /// sets them encodes no version.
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
            /// Tag 3 is written as a standard varint, so a negative value occupies ten bytes.
            /// </summary>
            private long? _timestamp = null;

            [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"timestamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public long? timestamp
            {
                get { return this._timestamp; }
                set { this._timestamp = value; }
            }
            /// <summary>
            /// The bool fields use the default format, a single 0 or 1 varint when present. Null
            /// means not reported, and a reader has to treat that differently from false.
            /// </summary>
            private bool? _ignition_on = null;

            [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"ignition_on", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public bool? ignition_on
            {
                get { return this._ignition_on; }
                set { this._ignition_on = value; }
            }
            private bool? _operator_present = null;

            [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"operator_present", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public bool? operator_present
            {
                get { return this._operator_present; }
                set { this._operator_present = value; }
            }
            /// <summary>
            /// Unlike every other scalar in this class, this starts at RC_NA rather than null. A
            /// newly created status therefore already holds a result code of 0 unless the caller
            /// assigns null.
            /// </summary>
            private RemoteMachineStatus.EResultCode? _result_code = RemoteMachineStatus.EResultCode.RC_NA;

            [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"result_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public RemoteMachineStatus.EResultCode? result_code
            {
                get { return this._result_code; }
                set { this._result_code = value; }
            }

            /// <summary>
            /// Repeated tag 7 with no packing set, so each condition is written as its own tagged
            /// varint. The property has no setter, which means decoding and callers append to this
            /// same list instance. Duplicates are kept, so two EC_FUEL entries encode twice, and an
            /// empty list writes nothing.
            /// </summary>
            private readonly List<RemoteMachineStatus.EErrorCondition> _error_conditions = new List<RemoteMachineStatus.EErrorCondition>();

            [global::ProtoBuf.ProtoMember(7, Name = @"error_conditions", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public List<RemoteMachineStatus.EErrorCondition> error_conditions
            {
                get { return this._error_conditions; }
            }

            #region IExtensible Members
            /// <summary>
            /// Holds fields with tags not declared here. It is created lazily through
            /// IExtensible.GetExtensionObject.
            /// </summary>
            private IExtension extensionObject;

            IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

            #endregion
            /// <summary>
            /// Zero is EC_TRANSMISSION_OIL, a real condition rather than a "none" value. No errors
            /// is therefore shown by an empty list, not by a zero entry.
            /// </summary>
            [global::ProtoBuf.ProtoContract(Name = @"EErrorCondition")]
            public enum EErrorCondition
            {
                [global::ProtoBuf.ProtoEnum(Name = @"EC_TRANSMISSION_OIL", Value = 0)]
                EC_TRANSMISSION_OIL = 0,
                [global::ProtoBuf.ProtoEnum(Name = @"EC_ENGINE_OIL", Value = 1)]
                EC_ENGINE_OIL = 1,
                [global::ProtoBuf.ProtoEnum(Name = @"EC_ENGINE_COOLANT", Value = 2)]
                EC_ENGINE_COOLANT = 2,
                [global::ProtoBuf.ProtoEnum(Name = @"EC_DEF", Value = 3)]
                EC_DEF = 3,
                [global::ProtoBuf.ProtoEnum(Name = @"EC_FUEL", Value = 4)]
                EC_FUEL = 4,
                [global::ProtoBuf.ProtoEnum(Name = @"EC_DTCS", Value = 5)]
                EC_DTCS = 5,
                [global::ProtoBuf.ProtoEnum(Name = @"EC_CAB_POSITION", Value = 6)]
                EC_CAB_POSITION = 6,
                [global::ProtoBuf.ProtoEnum(Name = @"EC_ENGINE_PANEL", Value = 7)]
                EC_ENGINE_PANEL = 7,
                [global::ProtoBuf.ProtoEnum(Name = @"EC_SOOT", Value = 8)]
                EC_SOOT = 8,
                [global::ProtoBuf.ProtoEnum(Name = @"EC_HYDRAULIC_OIL", Value = 9)]
                EC_HYDRAULIC_OIL = 9,
                [global::ProtoBuf.ProtoEnum(Name = @"EC_CRANK_FAILURE", Value = 10)]
                EC_CRANK_FAILURE = 10,
                [global::ProtoBuf.ProtoEnum(Name = @"EC_ENGINE_STALLED", Value = 11)]
                EC_ENGINE_STALLED = 11,
            }

            /// <summary>
            /// RC_NA (0) is the starting value of result_code. Each member travels as its integer
            /// under tag 6.
            /// </summary>
            [global::ProtoBuf.ProtoContract(Name = @"EResultCode")]
            public enum EResultCode
            {
                [global::ProtoBuf.ProtoEnum(Name = @"RC_NA", Value = 0)]
                RC_NA = 0,
                [global::ProtoBuf.ProtoEnum(Name = @"RC_SUCCESS", Value = 1)]
                RC_SUCCESS = 1,
                [global::ProtoBuf.ProtoEnum(Name = @"RC_DISABLED", Value = 2)]
                RC_DISABLED = 2,
                [global::ProtoBuf.ProtoEnum(Name = @"RC_EXPIRED", Value = 3)]
                RC_EXPIRED = 3,
                [global::ProtoBuf.ProtoEnum(Name = @"RC_MACHINE_STATE", Value = 4)]
                RC_MACHINE_STATE = 4,
                [global::ProtoBuf.ProtoEnum(Name = @"RC_TIMED_OUT", Value = 5)]
                RC_TIMED_OUT = 5,
                [global::ProtoBuf.ProtoEnum(Name = @"RC_OPERATOR_PRESENT", Value = 6)]
                RC_OPERATOR_PRESENT = 6,
                [global::ProtoBuf.ProtoEnum(Name = @"RC_OTHER_ERRORS", Value = 7)]
                RC_OTHER_ERRORS = 7,
            }
        }
    }
