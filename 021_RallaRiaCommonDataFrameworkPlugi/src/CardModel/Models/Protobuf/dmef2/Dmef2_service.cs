/*
 * Declares protobuf-net message contracts for the requests a client sends over this channel:
 * session context, subscribe, unsubscribe and get-current, with per-frame transform requests
 * nested inside a subscription. None of the classes holds any logic. Each property is backed by a
 * private field and tagged with a wire field number, and protobuf-net reads and writes the
 * messages through those tags. SubscribeReq is the only composite type: it carries several
 * repeated id lists and a repeated TransformReq list. Every class keeps fields it does not
 * recognise in an extension object, so they pass through a decode and re-encode.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.dmef2
{
    /// <summary>
    /// Carries one optional string under tag 1. Because it is a reference type with no default, a
    /// null value is simply left out when the message is written.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"SessionContextReq")]
    public class SessionContextReq : global::ProtoBuf.IExtensible
    {
        private string _response_topic;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"response_topic", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string response_topic
        {
            get { return _response_topic; }
            set { _response_topic = value; }
        }

        /// <summary>
        /// Extensible.GetExtensionObject creates this holder only when asked with createIfMissing
        /// true. Until then it stays null, and fields with unrecognised tags are kept here rather
        /// than dropped.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// All five fields are nullable, so only those set are written. For example, frame_id 5 plus
    /// inline_offset_m alone encodes as 0x08 0x05 (tag 1, varint), then 0x1D (tag 3, fixed 32-bit)
    /// followed by four float bytes.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"TransformReq")]
    public class TransformReq : global::ProtoBuf.IExtensible
    {
        private uint? _frame_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"frame_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? frame_id
        {
            get { return _frame_id; }
            set { _frame_id = value; }
        }

        private uint? _transform_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"transform_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? transform_id
        {
            get { return _transform_id; }
            set { _transform_id = value; }
        }

        private float? _inline_offset_m;
        /// <summary>
        /// FixedSize makes each offset a 4-byte IEEE float on the wire, whatever its value, instead
        /// of a varint.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"inline_offset_m", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float? inline_offset_m
        {
            get { return _inline_offset_m; }
            set { _inline_offset_m = value; }
        }

        private float? _lateral_offset_m;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"lateral_offset_m", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float? lateral_offset_m
        {
            get { return _lateral_offset_m; }
            set { _lateral_offset_m = value; }
        }

        private float? _height_offset_m;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"height_offset_m", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float? height_offset_m
        {
            get { return _height_offset_m; }
            set { _height_offset_m = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Combines a reply topic and an instance id with optional rate and lease values, plus repeated
    /// id lists and transforms, in one subscription message.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"SubscribeReq")]
    public class SubscribeReq : global::ProtoBuf.IExtensible
    {
        private string _response_topic;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"response_topic", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string response_topic
        {
            get { return _response_topic; }
            set { _response_topic = value; }
        }

        private string _instance_uuid;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"instance_uuid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string instance_uuid
        {
            get { return _instance_uuid; }
            set { _instance_uuid = value; }
        }

        /// <summary>
        /// The initializer runs when protobuf-net constructs the object, so a decoded message that
        /// omits tag 3 still reports 200. A value set explicitly, including 200, is written,
        /// because no DefaultValue attribute suppresses it.
        /// </summary>
        private int? _rate_ms = 200;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"rate_ms", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int? rate_ms
        {
            get { return _rate_ms; }
            set { _rate_ms = value; }
        }

        /// <summary>
        /// Each list is readonly and has only a getter, so callers add to the existing instance and
        /// protobuf-net appends decoded elements into it. An empty list writes nothing, and after
        /// decoding the list is never null.
        /// </summary>
        private readonly List<uint> _data_id = new List<uint>();
        /// <summary>
        /// With no IsPacked flag, each element gets its own tag. For example, data_id {1, 2}
        /// encodes as 0x20 0x01 0x20 0x02.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, Name=@"data_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<uint> data_id
        {
            get { return _data_id; }
        }

        private readonly List<uint> _state_id = new List<uint>();
        [global::ProtoBuf.ProtoMember(5, Name=@"state_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<uint> state_id
        {
            get { return _state_id; }
        }

        private readonly List<uint> _raw_state_id = new List<uint>();
        [global::ProtoBuf.ProtoMember(6, Name=@"raw_state_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<uint> raw_state_id
        {
            get { return _raw_state_id; }
        }

        private readonly List<uint> _gps_id = new List<uint>();
        [global::ProtoBuf.ProtoMember(7, Name=@"gps_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<uint> gps_id
        {
            get { return _gps_id; }
        }

        /// <summary>
        /// Each TransformReq is written as a separate length-delimited sub-message under tag 8, in
        /// list order.
        /// </summary>
        private readonly List<TransformReq> _transforms = new List<TransformReq>();
        [global::ProtoBuf.ProtoMember(8, Name=@"transforms", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<TransformReq> transforms
        {
            get { return _transforms; }
        }

        /// <summary>
        /// Unlike rate_ms, this has no initializer, so a message that omits tag 9 decodes as null.
        /// </summary>
        private int? _lease_ms;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"lease_ms", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int? lease_ms
        {
            get { return _lease_ms; }
            set { _lease_ms = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// response_topic uses tag 3 here, not tag 1 as in SessionContextReq and SubscribeReq. Readers
    /// match fields by number, so each message's tag must stay as the peer expects.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"UnsubscribeReq")]
    public class UnsubscribeReq : global::ProtoBuf.IExtensible
    {
        private string _response_topic;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"response_topic", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string response_topic
        {
            get { return _response_topic; }
            set { _response_topic = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Has the same shape as UnsubscribeReq, with response_topic under tag 3, but it is a separate
    /// contract type.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"GetCurrentReq")]
    public class GetCurrentReq : global::ProtoBuf.IExtensible
    {
        private string _response_topic;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"response_topic", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string response_topic
        {
            get { return _response_topic; }
            set { _response_topic = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
