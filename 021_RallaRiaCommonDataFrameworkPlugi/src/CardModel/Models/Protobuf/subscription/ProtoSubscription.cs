/*
 * Defines the protobuf-net messages exchanged around equipment subscriptions: requests carrying
 * only a version pair, an equipment association, and status replies. The association ties together
 * a VIN, a frame type, a model and a UTC timestamp. The replies nest: ActivationStatus holds an
 * activation outcome and a SubscriptionStatus, which in turn holds a subscription state and a
 * SubscriptionValue. That SubscriptionValue carries an opaque byte payload, its version and the
 * source device, while SerialNumber pairs raw serial bytes with a device type. Every message
 * carries its own nullable major/minor version pair, at tags that differ between messages, and
 * keeps unknown fields through its extension object.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.subscription{

    /// <summary>
    /// Holds only the payload version pair. With both left null, the serialized message is empty,
    /// zero bytes long.
    /// </summary>
    [ProtoBuf.ProtoContract(Name = "EquipmentAssociationRequest")]
    public class EquipmentAssociationRequest : ProtoBuf.IExtensible
    {
        private ProtoBuf.IExtension extensionObject;
        private uint? _payload_major_version;
        [ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"payload_major_version", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public uint? payload_major_version
        {
            get => _payload_major_version;
            set => _payload_major_version = value;
        }
        private uint? _payload_minor_version;
        [ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"payload_minor_version", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public uint? payload_minor_version
        {
            get => _payload_minor_version;
            set => _payload_minor_version = value;
        }
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// The version pair sits at tags 5 and 6 here, after the association data, whereas the request
    /// message uses tags 1 and 2. Tag numbers are per message and need not line up.
    /// </summary>
    [ProtoBuf.ProtoContract(Name = "EquipmentAssociation")]
    public class EquipmentAssociation : ProtoBuf.IExtensible
    {
        private ProtoBuf.IExtension extensionObject;
        private string _vin;
        [ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"vin", DataFormat = ProtoBuf.DataFormat.Default)]
        public string vin
        {
            get => _vin;
            set => _vin = value;
        }
        /// <summary>
        /// Uses the EFrameType enum from the session namespace, so renumbering that enum changes
        /// what this field means in data already written.
        /// </summary>
        private RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session.EFrameType? _equipment_type;
        [ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"equipment_type", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session.EFrameType? equipment_type
        {
            get => _equipment_type;
            set => _equipment_type = value;
        }
        /// <summary>
        /// Whole seconds as a signed 64-bit value, written as a plain varint. A value such as
        /// 1,700,000,000 needs 31 bits and so takes five bytes, while any negative value would take
        /// ten.
        /// </summary>
        private long? _utc_time_in_seconds_since_1970;
        [ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"utc_time_in_seconds_since_1970", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public long? utc_time_in_seconds_since_1970
        {
            get => _utc_time_in_seconds_since_1970;
            set => _utc_time_in_seconds_since_1970 = value;
        }
        private string _model;
        [ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"model", DataFormat = ProtoBuf.DataFormat.Default)]
        public string model
        {
            get => _model;
            set => _model = value;
        }
        private uint? _payload_major_version;
        [ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"payload_major_version", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public uint? payload_major_version
        {
            get => _payload_major_version;
            set => _payload_major_version = value;
        }
        private uint? _payload_minor_version;
        [ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"payload_minor_version", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public uint? payload_minor_version
        {
            get => _payload_minor_version;
            set => _payload_minor_version = value;
        }
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [ProtoBuf.ProtoContract(Name = "SubscriptionStatus")]
    public class SubscriptionStatus : ProtoBuf.IExtensible
    {
        private ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// PENDING_GPS is 0. Because status is nullable, an absent field (null) and an explicit
        /// PENDING_GPS remain distinct on the object.
        /// </summary>
        [ProtoBuf.ProtoContract(Name = @"Status")]
        public enum Status
        {

            [ProtoBuf.ProtoEnum(Name = @"PENDING_GPS", Value = 0)]
            PENDING_GPS = 0,
            [ProtoBuf.ProtoEnum(Name = @"ACTIVATED", Value = 1)]
            ACTIVATED = 1,
            [ProtoBuf.ProtoEnum(Name = @"NOT_ACTIVATED", Value = 2)]
            NOT_ACTIVATED = 2,
            [ProtoBuf.ProtoEnum(Name = @"EXPIRED", Value = 3)]
            EXPIRED = 3,
            [ProtoBuf.ProtoEnum(Name = @"DEACTIVATED", Value = 4)]
            DEACTIVATED = 4,
        }

        private SubscriptionStatus.Status? _status;
        [ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"status", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public SubscriptionStatus.Status? status
        {
            get => _status;
            set => _status = value;
        }
        /// <summary>
        /// Nested message: null leaves tag 2 out, and when set, the SubscriptionValue is written
        /// length-delimited inside this message.
        /// </summary>
        private SubscriptionValue _payload;
        [ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"payload", DataFormat = ProtoBuf.DataFormat.Default)]
        public SubscriptionValue payload
        {
            get => _payload;
            set => _payload = value;
        }
        private uint? _payload_major_version;
        [ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"payload_major_version", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public uint? payload_major_version
        {
            get => _payload_major_version;
            set => _payload_major_version = value;
        }
        private uint? _payload_minor_version;
        [ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"payload_minor_version", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public uint? payload_minor_version
        {
            get => _payload_minor_version;
            set => _payload_minor_version = value;
        }
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Carries only a version pair under tags 1 and 2, just like EquipmentAssociationRequest,
    /// though named proto_ rather than payload_. On the wire the two are identical, so the message
    /// type must be known from context to tell them apart.
    /// </summary>
    [ProtoBuf.ProtoContract(Name = "SubscriptionStatusRequest")]
    public class SubscriptionStatusRequest : ProtoBuf.IExtensible
    {
        private ProtoBuf.IExtension extensionObject;
        private uint? _proto_major_version;
        [ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"proto_major_version", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public uint? proto_major_version
        {
            get => _proto_major_version;
            set => _proto_major_version = value;
        }
        private uint? _proto_minor_version;
        [ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"proto_minor_version", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public uint? proto_minor_version
        {
            get => _proto_minor_version;
            set => _proto_minor_version = value;
        }
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Carries the subscription itself as an opaque byte array, together with a version number and
    /// the source device type. This class does not interpret or check the bytes.
    /// </summary>
    [ProtoBuf.ProtoContract(Name = "SubscriptionValue")]
    public class SubscriptionValue : ProtoBuf.IExtensible
    {
        private ProtoBuf.IExtension extensionObject;
        private uint? _version;
        [ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"version", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public uint? version
        {
            get => _version;
            set => _version = value;
        }
        /// <summary>
        /// A null array omits tag 2 entirely. The bytes are passed through as-is, so their format
        /// and length are set by whoever produces them.
        /// </summary>
        private byte[] _value;
        [ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"value", DataFormat = ProtoBuf.DataFormat.Default)]
        public byte[] value
        {
            get => _value;
            set => _value = value;
        }
        private RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.common.ESourceType? _device;
        [ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"device", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.common.ESourceType? device
        {
            get => _device;
            set => _device = value;
        }
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [ProtoBuf.ProtoContract(Name = "ActivationStatus")]
    public class ActivationStatus : ProtoBuf.IExtensible
    {
        private ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Numbering starts at 1, with no member for 0: SUCCESS is 1, and the eight FAIL members
        /// take 2 to 9. Since status is nullable, an absent field stays null rather than showing up
        /// as an undefined 0.
        /// </summary>
        [ProtoBuf.ProtoContract(Name = @"Status")]
        public enum Status
        {

            [ProtoBuf.ProtoEnum(Name = @"SUCCESS", Value = 1)]
            SUCCESS = 1,
            [ProtoBuf.ProtoEnum(Name = @"FAIL", Value = 2)]
            FAIL = 2,
            [ProtoBuf.ProtoEnum(Name = @"FAIL_OUTDATED_SUBSCRIPTION", Value = 3)]
            FAIL_OUTDATED_SUBSCRIPTION = 3,
            [ProtoBuf.ProtoEnum(Name = @"FAIL_INCORRECT_SERIAL_NUMBER", Value = 4)]
            FAIL_INCORRECT_SERIAL_NUMBER = 4,
            [ProtoBuf.ProtoEnum(Name = @"FAIL_INCORRECT_TYPE", Value = 5)]
            FAIL_INCORRECT_TYPE = 5,
            [ProtoBuf.ProtoEnum(Name = @"FAIL_INCORRECT_DATE", Value = 6)]
            FAIL_INCORRECT_DATE = 6,
            [ProtoBuf.ProtoEnum(Name = @"FAIL_DECRYPTION_ERROR", Value = 7)]
            FAIL_DECRYPTION_ERROR = 7,
            [ProtoBuf.ProtoEnum(Name = @"FAIL_INCORRECT_AES_KEY", Value = 8)]
            FAIL_INCORRECT_AES_KEY = 8,
            [ProtoBuf.ProtoEnum(Name = @"FAIL_SAME_SUBSCRIPTION", Value = 9)]
            FAIL_SAME_SUBSCRIPTION = 9,
        }

        private ActivationStatus.Status? _status;
        [ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"status", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public ActivationStatus.Status? status
        {
            get => _status;
            set => _status = value;
        }
        /// <summary>
        /// Embeds the full SubscriptionStatus, so a single ActivationStatus reply carries the
        /// activation outcome, the subscription state and, through it, the SubscriptionValue
        /// payload.
        /// </summary>
        private SubscriptionStatus _subscription_status;
        [ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"subscription_status", DataFormat = ProtoBuf.DataFormat.Default)]
        public SubscriptionStatus subscription_status
        {
            get => _subscription_status;
            set => _subscription_status = value;
        }
        /// <summary>
        /// ActivationStatus has its own proto version pair at tags 3 and 4. This is separate from
        /// the payload version pair inside the nested SubscriptionStatus.
        /// </summary>
        private uint? _proto_major_version;
        [ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"proto_major_version", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public uint? proto_major_version
        {
            get => _proto_major_version;
            set => _proto_major_version = value;
        }
        private uint? _proto_minor_version;
        [ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"proto_minor_version", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public uint? proto_minor_version
        {
            get => _proto_minor_version;
            set => _proto_minor_version = value;
        }
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Raw serial bytes plus the device type they belong to. The bytes are not parsed here, so
    /// their length and format are up to the producer.
    /// </summary>
    [ProtoBuf.ProtoContract(Name = "SerialNumber")]
    public class SerialNumber : ProtoBuf.IExtensible
    {
        private ProtoBuf.IExtension extensionObject;
        private byte[] _number;
        [ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"number", DataFormat = ProtoBuf.DataFormat.Default)]
        public byte[] number
        {
            get => _number;
            set => _number = value;
        }
        /// <summary>
        /// Uses the same ESourceType enum from the common namespace as SubscriptionValue.device, so
        /// both messages identify devices with the same numbers.
        /// </summary>
        private RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.common.ESourceType? _device;
        [ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"device", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.common.ESourceType? device
        {
            get => _device;
            set => _device = value;
        }
        private uint? _proto_major_version;
        [ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"proto_major_version", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public uint? proto_major_version
        {
            get => _proto_major_version;
            set => _proto_major_version = value;
        }
        private uint? _proto_minor_version;
        [ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"proto_minor_version", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public uint? proto_minor_version
        {
            get => _proto_minor_version;
            set => _proto_minor_version = value;
        }
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
