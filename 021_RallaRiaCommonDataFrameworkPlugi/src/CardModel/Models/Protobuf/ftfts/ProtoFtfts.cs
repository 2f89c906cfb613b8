/*
 * Defines the protobuf-net messages for a feature-toggle configuration package, with FTFTSConfig
 * as the top-level message. FTFTSConfig carries a version pair, a signature string, three repeated
 * lists of changes and a nullable reboot flag. Each FeatureToggleChange names a toggle with a
 * state, a value and a section. Each RegistryChange addresses a parameter by application and
 * parameter id and carries a string, integer or double value, while each CustomTool pairs a tool
 * id with a list of byte blobs. FeatureTogglesFromTheSkySchemaVersionDefaults presets a version
 * pair to 1.2; none of these classes validate or apply the changes, they only describe the wire
 * layout.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.ftfts{

    /// <summary>
    /// The version fields here have no preset values, unlike the defaults class further down. A
    /// config read from data that lacks them leaves them null.
    /// </summary>
    [ProtoBuf.ProtoContract(Name = "FTFTSConfig")]
    public class FTFTSConfig : ProtoBuf.IExtensible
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
        /// <summary>
        /// Carried as a plain string, and nothing in this class checks it against the other fields.
        /// </summary>
        private string _signature;
        [ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"signature", DataFormat = ProtoBuf.DataFormat.Default)]
        public string signature
        {
            get => _signature;
            set => _signature = value;
        }
        /// <summary>
        /// Repeated field whose list is created once and exposed without a setter, so protobuf-net
        /// adds decoded items to it. Merging data into an instance that already has items appends
        /// rather than replaces. An empty list writes nothing for tag 4, so on reading, absence and
        /// an empty list look the same.
        /// </summary>
        private readonly System.Collections.Generic.List<FeatureToggleChange> _feature_toggle_changes = new System.Collections.Generic.List<FeatureToggleChange>();
        [ProtoBuf.ProtoMember(4, Name = @"feature_toggle_changes", DataFormat = ProtoBuf.DataFormat.Default)]
        public System.Collections.Generic.List<FeatureToggleChange> feature_toggle_changes => _feature_toggle_changes;

        /// <summary>
        /// Same list rules as feature_toggle_changes, under tag 5. Items keep the order they had on
        /// the wire.
        /// </summary>
        private readonly System.Collections.Generic.List<RegistryChange> _registry_changes = new System.Collections.Generic.List<RegistryChange>();
        [ProtoBuf.ProtoMember(5, Name = @"registry_changes", DataFormat = ProtoBuf.DataFormat.Default)]
        public System.Collections.Generic.List<RegistryChange> registry_changes => _registry_changes;

        /// <summary>
        /// Same list rules again, under tag 6, holding one CustomTool per entry.
        /// </summary>
        private readonly System.Collections.Generic.List<CustomTool> _custom_tools = new System.Collections.Generic.List<CustomTool>();
        [ProtoBuf.ProtoMember(6, Name = @"custom_tools", DataFormat = ProtoBuf.DataFormat.Default)]
        public System.Collections.Generic.List<CustomTool> custom_tools => _custom_tools;

        /// <summary>
        /// Nullable bool, so null means the field was absent, which differs from an explicit false.
        /// </summary>
        private bool? _reboot_required_to_apply_changes;
        [ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"reboot_required_to_apply_changes", DataFormat = ProtoBuf.DataFormat.Default)]
        public bool? reboot_required_to_apply_changes
        {
            get => _reboot_required_to_apply_changes;
            set => _reboot_required_to_apply_changes = value;
        }
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [ProtoBuf.ProtoContract(Name = "FeatureToggleChange")]
    public class FeatureToggleChange : ProtoBuf.IExtensible
    {
        private ProtoBuf.IExtension extensionObject;
        private string _name;
        [ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"name", DataFormat = ProtoBuf.DataFormat.Default)]
        public string name
        {
            get => _name;
            set => _name = value;
        }
        /// <summary>
        /// The enum values are the wire numbers. REMOVE is 0, but because state is nullable, a
        /// missing field (null) and an explicit REMOVE stay distinguishable.
        /// </summary>
        [ProtoBuf.ProtoContract(Name = @"FeatureToggleState")]
        public enum FeatureToggleState
        {

            [ProtoBuf.ProtoEnum(Name = @"REMOVE", Value = 0)]
            REMOVE = 0,
            [ProtoBuf.ProtoEnum(Name = @"ON", Value = 1)]
            ON = 1,
            [ProtoBuf.ProtoEnum(Name = @"OFF", Value = 2)]
            OFF = 2,
        }

        private FeatureToggleChange.FeatureToggleState? _state;
        [ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"state", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public FeatureToggleChange.FeatureToggleState? state
        {
            get => _state;
            set => _state = value;
        }
        /// <summary>
        /// Kept as text whatever the toggle, and any conversion is left to the consumer.
        /// </summary>
        private string _value;
        [ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"value", DataFormat = ProtoBuf.DataFormat.Default)]
        public string value
        {
            get => _value;
            set => _value = value;
        }
        private string _section;
        [ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"section", DataFormat = ProtoBuf.DataFormat.Default)]
        public string section
        {
            get => _section;
            set => _section = value;
        }
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// string_value, int_value and double_value exist side by side, and nothing here makes them
    /// exclusive. A reader has to decide which non-null one to use, and may find none or several
    /// set.
    /// </summary>
    [ProtoBuf.ProtoContract(Name = "RegistryChange")]
    public class RegistryChange : ProtoBuf.IExtensible
    {
        private ProtoBuf.IExtension extensionObject;
        private uint? _app_id;
        [ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"app_id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public uint? app_id
        {
            get => _app_id;
            set => _app_id = value;
        }
        private uint? _param_id;
        [ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"param_id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public uint? param_id
        {
            get => _param_id;
            set => _param_id = value;
        }
        private string _string_value;
        [ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"string_value", DataFormat = ProtoBuf.DataFormat.Default)]
        public string string_value
        {
            get => _string_value;
            set => _string_value = value;
        }
        /// <summary>
        /// Encoded as a plain varint rather than zigzag, so a negative value such as -1 takes ten
        /// bytes on the wire instead of one.
        /// </summary>
        private long? _int_value;
        [ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"int_value", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public long? int_value
        {
            get => _int_value;
            set => _int_value = value;
        }
        private double? _double_value;
        [ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"double_value", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public double? double_value
        {
            get => _double_value;
            set => _double_value = value;
        }
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [ProtoBuf.ProtoContract(Name = "CustomTool")]
    public class CustomTool : ProtoBuf.IExtensible
    {
        private ProtoBuf.IExtension extensionObject;
        private string _tool_id;
        [ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"tool_id", DataFormat = ProtoBuf.DataFormat.Default)]
        public string tool_id
        {
            get => _tool_id;
            set => _tool_id = value;
        }
        /// <summary>
        /// Repeated bytes field in which each array becomes its own length-delimited entry under
        /// tag 2, in list order. Two arrays of 3 and 5 bytes therefore come back as two arrays, not
        /// one of 8. The list has no setter, so reading appends to it.
        /// </summary>
        private readonly System.Collections.Generic.List<byte[]> _data = new System.Collections.Generic.List<byte[]>();
        [ProtoBuf.ProtoMember(2, Name = @"data", DataFormat = ProtoBuf.DataFormat.Default)]
        public System.Collections.Generic.List<byte[]> data => _data;

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// The field initializers preset version 1.2. As with the file-format defaults, an untouched
    /// instance reports and writes these values, and a field missing from the input keeps its
    /// preset.
    /// </summary>
    [ProtoBuf.ProtoContract(Name = "FeatureTogglesFromTheSkySchemaVersionDefaults")]
    public class FeatureTogglesFromTheSkySchemaVersionDefaults : ProtoBuf.IExtensible
    {
        private ProtoBuf.IExtension extensionObject;
        private uint? _proto_major_version = 1U;
        [ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"proto_major_version", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public uint? proto_major_version
        {
            get => _proto_major_version;
            set => _proto_major_version = value;
        }
        private uint? _proto_minor_version = 2U;
        [ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"proto_minor_version", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public uint? proto_minor_version
        {
            get => _proto_minor_version;
            set => _proto_minor_version = value;
        }
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
