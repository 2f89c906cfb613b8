/*
 * Defines protobuf-net message contracts for RTK base station traffic: a startup message and its
 * reply, a status message, a daily message and a command message. Each of these five carries the
 * same RTKBaseStationMsgHeader at tag 1, with version numbers, a serial number and a timestamp.
 * The command message nests a list of RAL update entries, each naming a RALUpdateCommand, a rover
 * serial number and an expiration value. RTKBaseStationMessagesSchemaVersion starts both of its
 * version fields at 1. The header's version fields start null and must be filled by the sender.
 * Every class keeps unknown tags in an extension object.
 */
#pragma warning disable CS1591, CS0612

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.mtg.BaseStationMessages
{
    
    /// <summary>
    /// Shared header embedded at tag 1 of each message below. Because it is a reference, a message
    /// whose header is left null is encoded with no header at all.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"RTKBaseStationMsgHeader")]
    public class RTKBaseStationMsgHeader : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Unlike RTKBaseStationMessagesSchemaVersion, these fields have no initial value. A header
        /// therefore carries no version until the sender assigns one.
        /// </summary>
        private uint? _proto_major_version;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"proto_major_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? proto_major_version
        {
            get { return _proto_major_version; }
            set { _proto_major_version = value; }
        }

        private uint? _proto_minor_version;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"proto_minor_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? proto_minor_version
        {
            get { return _proto_minor_version; }
            set { _proto_minor_version = value; }
        }

        /// <summary>
        /// Reference-typed string field: a null value leaves the field out of the encoding.
        /// </summary>
        private string _mtg_serial_number;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"mtg_serial_number", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string mtg_serial_number
        {
            get { return _mtg_serial_number; }
            set { _mtg_serial_number = value; }
        }

        /// <summary>
        /// Unsigned 64-bit varint. This class fixes no unit or epoch, so sender and reader must
        /// agree on them.
        /// </summary>
        private ulong? _timestamp;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"timestamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong? timestamp
        {
            get { return _timestamp; }
            set { _timestamp = value; }
        }

        /// <summary>
        /// Keeps fields this header does not declare, read during deserialization, and writes them
        /// back on serialization. The store is made only when protobuf-net asks with
        /// createIfMissing true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Startup message made of the header plus three optional strings, each omitted when null.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"RTKBaseStationStartupMessage")]
    public class RTKBaseStationStartupMessage : global::ProtoBuf.IExtensible
    {
        private RTKBaseStationMsgHeader _header;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"header", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public RTKBaseStationMsgHeader header
        {
            get { return _header; }
            set { _header = value; }
        }

        /// <summary>
        /// A non-null string is written as length-prefixed UTF-8 under its tag.
        /// </summary>
        private string _starfire_firmware_version;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"starfire_firmware_version", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string starfire_firmware_version
        {
            get { return _starfire_firmware_version; }
            set { _starfire_firmware_version = value; }
        }

        private string _mtg_firmware_version;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"mtg_firmware_version", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string mtg_firmware_version
        {
            get { return _mtg_firmware_version; }
            set { _mtg_firmware_version = value; }
        }

        private string _starfire_serial_number;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"starfire_serial_number", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string starfire_serial_number
        {
            get { return _starfire_serial_number; }
            set { _starfire_serial_number = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Reply to a startup message, carrying a status and an error_reason text. Nothing here ties
    /// the text to any particular status value.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"RTKBaseStationStartupReply")]
    public class RTKBaseStationStartupReply : global::ProtoBuf.IExtensible
    {
        private RTKBaseStationMsgHeader _header;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"header", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public RTKBaseStationMsgHeader header
        {
            get { return _header; }
            set { _header = value; }
        }

        /// <summary>
        /// This nullable enum is written as the varint of its numeric value. A null status leaves
        /// the field out entirely. An explicit STARTUP_STATUS_UNKNOWN (0) is still written, so the
        /// two cases stay distinct.
        /// </summary>
        private RTKBaseStationStartupReply.RTKBaseStationStartupStatus? _status;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public RTKBaseStationStartupReply.RTKBaseStationStartupStatus? status
        {
            get { return _status; }
            set { _status = value; }
        }

        private string _error_reason;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"error_reason", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string error_reason
        {
            get { return _error_reason; }
            set { _error_reason = value; }
        }

        /// <summary>
        /// The numeric values are the wire values. Renumbering an existing member would make stored
        /// or exchanged replies decode as a different status.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"RTKBaseStationStartupStatus")]
        public enum RTKBaseStationStartupStatus
        {
            [global::ProtoBuf.ProtoEnum(Name=@"STARTUP_STATUS_UNKNOWN", Value=0)]
            STARTUP_STATUS_UNKNOWN = 0,
            [global::ProtoBuf.ProtoEnum(Name=@"STARTUP_STATUS_SUCCESS", Value=1)]
            STARTUP_STATUS_SUCCESS = 1,
            [global::ProtoBuf.ProtoEnum(Name=@"STARTUP_STATUS_NOT_RECOGNIZED", Value=2)]
            STARTUP_STATUS_NOT_RECOGNIZED = 2,
            [global::ProtoBuf.ProtoEnum(Name=@"STARTUP_STATUS_ERROR", Value=3)]
            STARTUP_STATUS_ERROR = 3
        }
  
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Status snapshot with fourteen optional fields. Their types choose three encodings: varint
    /// for integers, ZigZag for the signal strength and fixed 4 bytes for floats.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"RTKBaseStationStatusMessage")]
    public class RTKBaseStationStatusMessage : global::ProtoBuf.IExtensible
    {
        private RTKBaseStationMsgHeader _header;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"header", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public RTKBaseStationMsgHeader header
        {
            get { return _header; }
            set { _header = value; }
        }

        private uint? _ral_checksum;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ral_checksum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? ral_checksum
        {
            get { return _ral_checksum; }
            set { _ral_checksum = value; }
        }

        /// <summary>
        /// Voltages are unsigned whole numbers, so any fractional part must be dropped before
        /// assignment.
        /// </summary>
        private uint? _voltage_volts;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"voltage_volts", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? voltage_volts
        {
            get { return _voltage_volts; }
            set { _voltage_volts = value; }
        }

        /// <summary>
        /// Nested message from the common namespace rather than a plain value. A null value omits
        /// it, and its content is defined by that type.
        /// </summary>
        private RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.common.ProtoValueType _base_station_status;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"base_station_status", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.common.ProtoValueType base_station_status
        {
            get { return _base_station_status; }
            set { _base_station_status = value; }
        }

        private uint? _sat_count;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"sat_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? sat_count
        {
            get { return _sat_count; }
            set { _sat_count = value; }
        }

        /// <summary>
        /// FixedSize writes each float as 4 bytes, whatever its value. This field alone starts at
        /// 0F, so a new instance writes 0 for east even if it is never assigned. North and up start
        /// null and are skipped.
        /// </summary>
        private float? _std_deviation_east = 0F;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"std_deviation_east", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float? std_deviation_east
        {
            get { return _std_deviation_east; }
            set { _std_deviation_east = value; }
        }

        private float? _std_deviation_north;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"std_deviation_north", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float? std_deviation_north
        {
            get { return _std_deviation_north; }
            set { _std_deviation_north = value; }
        }

        private float? _std_deviation_up;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"std_deviation_up", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float? std_deviation_up
        {
            get { return _std_deviation_up; }
            set { _std_deviation_up = value; }
        }

        /// <summary>
        /// Fixed 4-byte float; this class places no range limit on the value.
        /// </summary>
        private float? _low_gai_time_percentage;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"low_gai_time_percentage", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float? low_gai_time_percentage
        {
            get { return _low_gai_time_percentage; }
            set { _low_gai_time_percentage = value; }
        }

        private uint? _no_sf2_count;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"no_sf2_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? no_sf2_count
        {
            get { return _no_sf2_count; }
            set { _no_sf2_count = value; }
        }

        /// <summary>
        /// ZigZag keeps negative values short. For example, -70 maps to (-70 &lt;&lt; 1) ^ (-70
        /// &gt;&gt; 31) = 139, which is a two-byte varint. A plain two's-complement varint spends
        /// ten bytes on any negative int.
        /// </summary>
        private int? _cellular_rssi_dBm;
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"cellular_rssi_dBm", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        public int? cellular_rssi_dBm
        {
            get { return _cellular_rssi_dBm; }
            set { _cellular_rssi_dBm = value; }
        }

        private uint? _can_high_voltage_volts;
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"can_high_voltage_volts", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? can_high_voltage_volts
        {
            get { return _can_high_voltage_volts; }
            set { _can_high_voltage_volts = value; }
        }

        private uint? _can_low_voltage_volts;
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"can_low_voltage_volts", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? can_low_voltage_volts
        {
            get { return _can_low_voltage_volts; }
            set { _can_low_voltage_volts = value; }
        }

        /// <summary>
        /// Same ProtoValueType as base_station_status. The command message's
        /// updated_rtk_correction_enforcement_mode uses this type too.
        /// </summary>
        private RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.common.ProtoValueType _rtk_correction_enforcement_mode;
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"rtk_correction_enforcement_mode", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.common.ProtoValueType rtk_correction_enforcement_mode
        {
            get { return _rtk_correction_enforcement_mode; }
            set { _rtk_correction_enforcement_mode = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Daily message made of the header, a firmware string, a position from the common namespace
    /// and radio settings sent as unsigned varints.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"RTKBaseStationDailyMessage")]
    public class RTKBaseStationDailyMessage : global::ProtoBuf.IExtensible
    {
        private RTKBaseStationMsgHeader _header;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"header", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public RTKBaseStationMsgHeader header
        {
            get { return _header; }
            set { _header = value; }
        }

        /// <summary>
        /// Same tag and type as starfire_firmware_version in the startup message. The two messages
        /// are separate contracts, and nothing here copies one value into the other.
        /// </summary>
        private string _starfire_firmware_version;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"starfire_firmware_version", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string starfire_firmware_version
        {
            get { return _starfire_firmware_version; }
            set { _starfire_firmware_version = value; }
        }

        /// <summary>
        /// Nested ProtoGPSPosition message; a null value leaves the position out entirely.
        /// </summary>
        private RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.common.ProtoGPSPosition _position;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"position", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.common.ProtoGPSPosition position
        {
            get { return _position; }
            set { _position = value; }
        }

        private RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.common.ProtoValueType _radio_type;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"radio_type", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.common.ProtoValueType radio_type
        {
            get { return _radio_type; }
            set { _radio_type = value; }
        }

        /// <summary>
        /// Each radio value is its own nullable uint. A sender can report some settings and leave
        /// the rest null, and those are not written.
        /// </summary>
        private uint? _radio_network_id;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"radio_network_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? radio_network_id
        {
            get { return _radio_network_id; }
            set { _radio_network_id = value; }
        }

        private uint? _radio_channel_id;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"radio_channel_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? radio_channel_id
        {
            get { return _radio_channel_id; }
            set { _radio_channel_id = value; }
        }

        private uint? _radio_frequency_MHz;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"radio_frequency_MHz", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? radio_frequency_MHz
        {
            get { return _radio_frequency_MHz; }
            set { _radio_frequency_MHz = value; }
        }

        private uint? _radio_rfxmit_power_mW;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"radio_rfxmit_power_mW", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? radio_rfxmit_power_mW
        {
            get { return _radio_rfxmit_power_mW; }
            set { _radio_rfxmit_power_mW = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Command message made of the header, a list of RAL updates, a checksum, two flags and an
    /// optional new enforcement mode.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"RTKBaseStationCommandMessage")]
    public class RTKBaseStationCommandMessage : global::ProtoBuf.IExtensible
    {
        private RTKBaseStationMsgHeader _header;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"header", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public RTKBaseStationMsgHeader header
        {
            get { return _header; }
            set { _header = value; }
        }

        /// <summary>
        /// Get-only list that callers fill through Add. Deserialization appends each
        /// RTKBaseStationRALUpdate to this instance in wire order, and an empty list writes
        /// nothing.
        /// </summary>
        private readonly global::System.Collections.Generic.List<RTKBaseStationCommandMessage.RTKBaseStationRALUpdate> _ral_updates = new global::System.Collections.Generic.List<RTKBaseStationCommandMessage.RTKBaseStationRALUpdate>();
        [global::ProtoBuf.ProtoMember(2, Name=@"ral_updates", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<RTKBaseStationCommandMessage.RTKBaseStationRALUpdate> ral_updates
        {
            get { return _ral_updates; }
        }
  
        private uint? _checksum;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"checksum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? checksum
        {
            get { return _checksum; }
            set { _checksum = value; }
        }

        /// <summary>
        /// Nullable bools give three states. A null flag is not written, while false is written
        /// explicitly, so a receiver can tell an unset flag from one set to false.
        /// </summary>
        private bool? _cycle_power;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"cycle_power", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool? cycle_power
        {
            get { return _cycle_power; }
            set { _cycle_power = value; }
        }

        private bool? _update_software;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"update_software", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool? update_software
        {
            get { return _update_software; }
            set { _update_software = value; }
        }

        /// <summary>
        /// Optional nested message; a null value leaves it out of the command.
        /// </summary>
        private RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.common.ProtoValueType _updated_rtk_correction_enforcement_mode;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"updated_rtk_correction_enforcement_mode", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.common.ProtoValueType updated_rtk_correction_enforcement_mode
        {
            get { return _updated_rtk_correction_enforcement_mode; }
            set { _updated_rtk_correction_enforcement_mode = value; }
        }

        /// <summary>
        /// One entry of ral_updates, serialized as a nested message under the parent's tag 2.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"RTKBaseStationRALUpdate")]
        public class RTKBaseStationRALUpdate : global::ProtoBuf.IExtensible
        {
            /// <summary>
            /// The command starts at BSM_CMD_NONE rather than null. A new entry therefore writes
            /// command 0 unless it is assigned another value or null.
            /// </summary>
            private RALUpdateCommand? _command = RALUpdateCommand.BSM_CMD_NONE;
            [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"command", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public RALUpdateCommand? command
            {
                get { return _command; }
                set { _command = value; }
            }

            /// <summary>
            /// Encoded as an unsigned varint, so this serial number is numeric here, unlike the
            /// string mtg_serial_number in the header.
            /// </summary>
            private uint? _rover_serial_number;
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rover_serial_number", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public uint? rover_serial_number
            {
                get { return _rover_serial_number; }
                set { _rover_serial_number = value; }
            }

            /// <summary>
            /// Unsigned varint; this class fixes no date format, so the encoding must be agreed
            /// outside this type.
            /// </summary>
            private uint? _expiration_date;
            [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"expiration_date", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public uint? expiration_date
            {
                get { return _expiration_date; }
                set { _expiration_date = value; }
            }

            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        /// <summary>
        /// The values jump from 0 to 40–43. These numbers are what go on the wire, so they must
        /// stay as they are to match the other side. Each one still fits in a one-byte varint.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"RALUpdateCommand")]
        public enum RALUpdateCommand
        {
            [global::ProtoBuf.ProtoEnum(Name=@"BSM_CMD_NONE", Value=0)]
            BSM_CMD_NONE = 0,
            [global::ProtoBuf.ProtoEnum(Name=@"BSM_CMD_SERIAL_NUM_ADD", Value=40)]
            BSM_CMD_SERIAL_NUM_ADD = 40,
            [global::ProtoBuf.ProtoEnum(Name=@"BSM_CMD_SERIAL_NUM_UPDATE", Value=41)]
            BSM_CMD_SERIAL_NUM_UPDATE = 41,
            [global::ProtoBuf.ProtoEnum(Name=@"BSM_CMD_SERIAL_NUM_DELETE", Value=42)]
            BSM_CMD_SERIAL_NUM_DELETE = 42,
            [global::ProtoBuf.ProtoEnum(Name=@"BSM_CMD_SERIAL_NUM_CLEAR", Value=43)]
            BSM_CMD_SERIAL_NUM_CLEAR = 43
        }
  
        /// <summary>
        /// As in the other messages, unknown tags read here are kept and written back, so fields
        /// from a newer schema survive being relayed through this class.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Standalone version message whose fields start at 1. The header's version fields, by
    /// contrast, start at null.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"RTKBaseStationMessagesSchemaVersion")]
    public class RTKBaseStationMessagesSchemaVersion : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Set on construction, so a new instance writes 1 for both fields unless a caller assigns
        /// other values or null.
        /// </summary>
        private uint? _proto_major_version = 1;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"proto_major_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? proto_major_version
        {
            get { return _proto_major_version; }
            set { _proto_major_version = value; }
        }

        private uint? _proto_minor_version = 1;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"proto_minor_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? proto_minor_version
        {
            get { return _proto_minor_version; }
            set { _proto_minor_version = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}

#pragma warning restore CS1591, CS0612
