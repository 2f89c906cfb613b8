#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.tmmessageframe
{

    /// <summary>
    /// The contract name given here matches the C# type name, so schema tools that read the
    /// attribute and code that reflects over the type see the same identifier. The underlying type
    /// is the default int. Any int can be cast to this enum, including the unused gaps, so a cast
    /// such as (ETMMessageType)14 is legal, has no name, and prints as "14" from ToString;
    /// Enum.IsDefined returns false for it.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"ETMMessageType")]
    public enum ETMMessageType
    {
            
        /// <summary>
        /// Zero is the C# default of the enum. A field or array slot of this type that is never
        /// assigned therefore holds MT_UNKNOWN rather than a real message type. Code that reads a
        /// type must treat this member as "not set" and not as a type to dispatch on.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MT_UNKNOWN", Value = 0)]
        MT_UNKNOWN = 0,
            
        /// <summary>
        /// Numbering resumes at 15 after zero, leaving 1 through 14 without names. As a varint, 15
        /// fits in one byte (0x0F), like every value from 0 to 127.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MT_CONFIG_DIAGNOSTIC_VALUES", Value = 15)]
        MT_CONFIG_DIAGNOSTIC_VALUES = 15,
            
        /// <summary>
        /// Each ProtoEnum Name string in this list is spelled exactly like its C# identifier, and
        /// each Value equals the C# constant beside it. Because of that, the number written to the
        /// wire and the number held in memory are the same. Renaming an identifier without changing
        /// its Name string would make the two differ.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MT_CURFENCE_ALERT", Value = 16)]
        MT_CURFENCE_ALERT = 16,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_LOCATION_REPORT", Value = 17)]
        MT_LOCATION_REPORT = 17,
            
        /// <summary>
        /// Values 18 through 23 form one unbroken run of six members that share a name prefix. The
        /// numbers must stay as written, because a peer decodes a frame by number alone, never by
        /// name.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MT_JDLINK_BINARY_GRANULE", Value = 18)]
        MT_JDLINK_BINARY_GRANULE = 18,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_JDLINK_DATALOGGER_POLL", Value = 19)]
        MT_JDLINK_DATALOGGER_POLL = 19,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_JDLINK_BINARY_EVENT", Value = 20)]
        MT_JDLINK_BINARY_EVENT = 20,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_JDLINK_BINARY_ALERT", Value = 21)]
        MT_JDLINK_BINARY_ALERT = 21,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_JDLINK_BINARY_ALERT_REPORT", Value = 22)]
        MT_JDLINK_BINARY_ALERT_REPORT = 22,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_JDLINK_BINARY_EVENT_REPORT", Value = 23)]
        MT_JDLINK_BINARY_EVENT_REPORT = 23,
            
        /// <summary>
        /// Values 24 through 29 are contiguous and share the FTS prefix, with names that read like
        /// the steps of a transfer (init, accept, chunk of payload, chunk of file, end, ack). The
        /// enum only names these numbers; the order in which such messages are exchanged is not
        /// enforced by this type.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MT_FTS_INIT_TRANSFER", Value = 24)]
        MT_FTS_INIT_TRANSFER = 24,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_FTS_ACCEPT_TRANSFER", Value = 25)]
        MT_FTS_ACCEPT_TRANSFER = 25,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_FTS_CHUNK_OF_PAYLOAD", Value = 26)]
        MT_FTS_CHUNK_OF_PAYLOAD = 26,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_FTS_CHUNK_OF_FILE", Value = 27)]
        MT_FTS_CHUNK_OF_FILE = 27,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_FTS_END_TRANSFER", Value = 28)]
        MT_FTS_END_TRANSFER = 28,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_FTS_ACK_TRANSFER", Value = 29)]
        MT_FTS_ACK_TRANSFER = 29,
            
        /// <summary>
        /// Values 30 through 33 continue the one-byte range. Their varints are the single bytes
        /// 0x1E through 0x21, so changing any of these numbers changes the encoded frame.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MT_DEVICE_STATE_REPORT", Value = 30)]
        MT_DEVICE_STATE_REPORT = 30,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_CALL_RESULT_DATA", Value = 31)]
        MT_CALL_RESULT_DATA = 31,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_HOURS_OF_OPERATION_POLL", Value = 32)]
        MT_HOURS_OF_OPERATION_POLL = 32,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_GENERIC_PING", Value = 33)]
        MT_GENERIC_PING = 33,
            
        /// <summary>
        /// 34 is an acknowledgement type in the one-byte range. Its name contains the same prefix
        /// as the enum's own type name, but it is an ordinary member with no special handling here.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MT_TM_MESSAGE_ACK", Value = 34)]
        MT_TM_MESSAGE_ACK = 34,
            
        /// <summary>
        /// Values 35 through 37 carry the FTS prefix too, but with direction suffixes. They have
        /// numbers separate from the 24–29 run, so a frame typed 35 never matches a case written
        /// for 24.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MT_FTS_DOWNLOAD_INIT_H2T", Value = 35)]
        MT_FTS_DOWNLOAD_INIT_H2T = 35,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_FTS_DOWNLOAD_END_T2H", Value = 36)]
        MT_FTS_DOWNLOAD_END_T2H = 36,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_FTS_UPLOAD_T2H", Value = 37)]
        MT_FTS_UPLOAD_T2H = 37,
            
        /// <summary>
        /// Value 39 is the highest number below the jump to 128. Nothing is defined from 40 through
        /// 127.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MT_LICENSE_SOFTWARE_FILE_DOWNLOAD", Value = 38)]
        MT_LICENSE_SOFTWARE_FILE_DOWNLOAD = 38,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_LICENSE_SOFTWARE_FILE_STATUS", Value = 39)]
        MT_LICENSE_SOFTWARE_FILE_STATUS = 39,
            
        /// <summary>
        /// 128 is the first value that needs two varint bytes. Its low seven bits (0) are written
        /// with the continuation bit set, giving 0x80, followed by 128 &gt;&gt; 7 = 1, giving 0x01,
        /// for the bytes 0x80 0x01. Every member from here to the end encodes as two bytes.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MT_MESSAGE_ERROR", Value = 128)]
        MT_MESSAGE_ERROR = 128,
            
        /// <summary>
        /// Request and response for the channel ping are consecutive numbers, 129 and 130. A
        /// receiver telling the two apart relies only on that one-number difference.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MT_CHANNEL_PING_REQUEST", Value = 129)]
        MT_CHANNEL_PING_REQUEST = 129,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_CHANNEL_PING_RESPONSE", Value = 130)]
        MT_CHANNEL_PING_RESPONSE = 130,
            
        /// <summary>
        /// The Name string and the identifier are character-for-character identical here, as they
        /// are for 132. Any code or schema that looks these members up by name must use the exact
        /// spelling shown.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MT_CONFIG_DIAGOSTIC_SETUP", Value = 131)]
        MT_CONFIG_DIAGOSTIC_SETUP = 131,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_CONFIG_DIAGOSTIC_STATUS", Value = 132)]
        MT_CONFIG_DIAGOSTIC_STATUS = 132,
            
        /// <summary>
        /// 133 is skipped between 132 and 134, so casting 133 yields an unnamed value. Values 134
        /// through 138 then run without a gap.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MT_CONFIGURATION_SETUP", Value = 134)]
        MT_CONFIGURATION_SETUP = 134,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_CONFIGURATION_REMOVE_PARAMETER_REQUEST", Value = 135)]
        MT_CONFIGURATION_REMOVE_PARAMETER_REQUEST = 135,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_CONFIGURATION_PARAMETER_REQUEST", Value = 136)]
        MT_CONFIGURATION_PARAMETER_REQUEST = 136,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_CONFIGURATION_STATUS", Value = 137)]
        MT_CONFIGURATION_STATUS = 137,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_CONFIGURATION_VALUES", Value = 138)]
        MT_CONFIGURATION_VALUES = 138,
            
        /// <summary>
        /// 139 through 141 are unused, so this member is followed directly by 143.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MT_CURFENCE_ALERT_SETUP_STATUS", Value = 142)]
        MT_CURFENCE_ALERT_SETUP_STATUS = 142,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_LOCATION_REPORT_SETUP", Value = 143)]
        MT_LOCATION_REPORT_SETUP = 143,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_LOCATION_REPORT_STATUS", Value = 144)]
        MT_LOCATION_REPORT_STATUS = 144,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_JDLINK_BINARY_EVENT_UPDATE", Value = 145)]
        MT_JDLINK_BINARY_EVENT_UPDATE = 145,
            
        /// <summary>
        /// The setup/status pair at 146 and 147 has separate counterparts at 224 and 225. Those are
        /// distinct numbers, and a handler keyed on one pair does not receive the other.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MT_REGISTRATION_SETUP", Value = 146)]
        MT_REGISTRATION_SETUP = 146,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_REGISTRATION_STATUS", Value = 147)]
        MT_REGISTRATION_STATUS = 147,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_LOG_POLL", Value = 148)]
        MT_LOG_POLL = 148,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_LOG_POLL_RESPONSE", Value = 149)]
        MT_LOG_POLL_RESPONSE = 149,
            
        /// <summary>
        /// 150 is skipped before this run. Values 151 through 156 are contiguous, and 157 through
        /// 159 are unused after them.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MT_SA_ONBOARD_COMMAND", Value = 151)]
        MT_SA_ONBOARD_COMMAND = 151,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_SA_ONBOARD_STATUS", Value = 152)]
        MT_SA_ONBOARD_STATUS = 152,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_SA_ONBOARD_DTC_UPLOAD", Value = 153)]
        MT_SA_ONBOARD_DTC_UPLOAD = 153,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_SA_ONBOARD_RECORDING_UPLOAD", Value = 154)]
        MT_SA_ONBOARD_RECORDING_UPLOAD = 154,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_SA_ONBOARD_REMOTE_ARTIFACT_RESPONSE", Value = 155)]
        MT_SA_ONBOARD_REMOTE_ARTIFACT_RESPONSE = 155,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_SA_ONBOARD_CONTROLLER_INFO_UPLOAD", Value = 156)]
        MT_SA_ONBOARD_CONTROLLER_INFO_UPLOAD = 156,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_DIAGNOSTICS_SCRIPT", Value = 160)]
        MT_DIAGNOSTICS_SCRIPT = 160,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_DIAGNOSTICS_SCRIPT_STATUS", Value = 161)]
        MT_DIAGNOSTICS_SCRIPT_STATUS = 161,
            
        /// <summary>
        /// 162 sits unused between 161 and 163, and 168 is unused further on. These holes are why
        /// the values cannot be treated as indexes into a dense array.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MT_XML_GRANULE_NOT_PRODUCTION", Value = 163)]
        MT_XML_GRANULE_NOT_PRODUCTION = 163,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_DATALOGGER_CONFIGURATION_SETUP", Value = 164)]
        MT_DATALOGGER_CONFIGURATION_SETUP = 164,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_REPROGRAMMING_EVENT", Value = 165)]
        MT_REPROGRAMMING_EVENT = 165,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_REPROGRAMMING_STATUS", Value = 166)]
        MT_REPROGRAMMING_STATUS = 166,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_JDLINK_DATALOGGER_CONFIGURATION_STATUS", Value = 167)]
        MT_JDLINK_DATALOGGER_CONFIGURATION_STATUS = 167,
            
        /// <summary>
        /// Both 169 and 170 stay defined. As a result, a frame carrying either number converts to a
        /// named member, even though the two names differ only by a suffix.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MT_HOURS_OF_OPERATION_REPORT_DEPRECATED", Value = 169)]
        MT_HOURS_OF_OPERATION_REPORT_DEPRECATED = 169,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_HOURS_OF_OPERATION_REPORT", Value = 170)]
        MT_HOURS_OF_OPERATION_REPORT = 170,
            
        /// <summary>
        /// The _2 suffix is part of each name. Values 171 through 174 are their own numbers and are
        /// not linked by this enum to any unsuffixed member.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MT_ENGINE_START_ALERT_SETUP_2", Value = 171)]
        MT_ENGINE_START_ALERT_SETUP_2 = 171,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_MOVEMENT_ALERT_SETUP_2", Value = 172)]
        MT_MOVEMENT_ALERT_SETUP_2 = 172,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_BOUNDARY_ALERT_SETUP_2", Value = 173)]
        MT_BOUNDARY_ALERT_SETUP_2 = 173,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_DATALOGGER_CONFIG_STATUS_2", Value = 174)]
        MT_DATALOGGER_CONFIG_STATUS_2 = 174,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_COS_STATUS", Value = 175)]
        MT_COS_STATUS = 175,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_COS_STATUS_ACK", Value = 176)]
        MT_COS_STATUS_ACK = 176,
            
        /// <summary>
        /// 177 and 179 are unused, on either side of 178. Values 180 through 210 then run without
        /// gaps, the longest unbroken stretch in the enum.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MT_INITIATE_LIVE_BREADCRUMBING", Value = 178)]
        MT_INITIATE_LIVE_BREADCRUMBING = 178,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_CONNECTED_DEVICE_INFO", Value = 180)]
        MT_CONNECTED_DEVICE_INFO = 180,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_CONNECTED_DEVICE_ACKNOWLEDGEMENT", Value = 181)]
        MT_CONNECTED_DEVICE_ACKNOWLEDGEMENT = 181,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_CONNECTED_DEVICE_DELIVERY_STATUS", Value = 182)]
        MT_CONNECTED_DEVICE_DELIVERY_STATUS = 182,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_CONNECTED_DEVICE_TUNNEL", Value = 183)]
        MT_CONNECTED_DEVICE_TUNNEL = 183,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_HIGH_DEF_LOGGING_CONFIG_SETUP", Value = 184)]
        MT_HIGH_DEF_LOGGING_CONFIG_SETUP = 184,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_HIGH_DEF_LOGGING_CONFIG_STATUS", Value = 185)]
        MT_HIGH_DEF_LOGGING_CONFIG_STATUS = 185,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_ASSET_TRACKING_REPORT", Value = 186)]
        MT_ASSET_TRACKING_REPORT = 186,
            
        /// <summary>
        /// 187, 188, 189 and 200 share a name prefix but are not contiguous, since 190 through 199
        /// lie between them. Grouping by prefix therefore cannot be done with a simple range check.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MT_SNAPSHOT_DATA_DEFAULT_RATE", Value = 187)]
        MT_SNAPSHOT_DATA_DEFAULT_RATE = 187,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_SNAPSHOT_DATA_FREQUENCY_REQUEST", Value = 188)]
        MT_SNAPSHOT_DATA_FREQUENCY_REQUEST = 188,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_SNAPSHOT_DATA_UPDATED_RATE", Value = 189)]
        MT_SNAPSHOT_DATA_UPDATED_RATE = 189,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_SMART_ATTACH_ENABLE_NOTIFICATION", Value = 190)]
        MT_SMART_ATTACH_ENABLE_NOTIFICATION = 190,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_SMART_ATTACH_SETTINGS_FILE_POLL", Value = 191)]
        MT_SMART_ATTACH_SETTINGS_FILE_POLL = 191,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_SMART_ATTACH_SETTINGS_SETUP", Value = 192)]
        MT_SMART_ATTACH_SETTINGS_SETUP = 192,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_MONITORED_DATA", Value = 193)]
        MT_MONITORED_DATA = 193,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_BASESTATION_STARTUP", Value = 194)]
        MT_BASESTATION_STARTUP = 194,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_BASESTATION_STARTUP_REPLY", Value = 195)]
        MT_BASESTATION_STARTUP_REPLY = 195,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_BASESTATION_STATUS", Value = 196)]
        MT_BASESTATION_STATUS = 196,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_BASESTATION_DAILY_MESSAGE", Value = 197)]
        MT_BASESTATION_DAILY_MESSAGE = 197,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_BASESTATION_COMMAND", Value = 198)]
        MT_BASESTATION_COMMAND = 198,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_BASESTATION_COMMAND_STATUS", Value = 199)]
        MT_BASESTATION_COMMAND_STATUS = 199,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_SNAPSHOT_DATA_FREQUENCY_RESPONSE", Value = 200)]
        MT_SNAPSHOT_DATA_FREQUENCY_RESPONSE = 200,
            
        /// <summary>
        /// The trailing digits and direction tokens are part of each member's name. The numbers 201
        /// through 207 are what identify these types on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MT_CONFIRMATION_OF_RECEIPT_H2M_2630", Value = 201)]
        MT_CONFIRMATION_OF_RECEIPT_H2M_2630 = 201,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_GREENSTAR_SETUP_H2M_2630", Value = 202)]
        MT_GREENSTAR_SETUP_H2M_2630 = 202,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_GREENSTAR_SETUP_M2H_2630", Value = 203)]
        MT_GREENSTAR_SETUP_M2H_2630 = 203,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_GREENSTAR_SETUP_RESPONSE_M2H_2630", Value = 204)]
        MT_GREENSTAR_SETUP_RESPONSE_M2H_2630 = 204,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_GREENSTAR_LOGGED_DATA_M2H_2630", Value = 205)]
        MT_GREENSTAR_LOGGED_DATA_M2H_2630 = 205,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_GREENSTAR_PRESCRIPTION_COMMAND_H2M_2630", Value = 206)]
        MT_GREENSTAR_PRESCRIPTION_COMMAND_H2M_2630 = 206,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_GREENSTAR_PRESCRIPTION_STATUS_M2H_2630", Value = 207)]
        MT_GREENSTAR_PRESCRIPTION_STATUS_M2H_2630 = 207,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_ISO_FILE_SERVER_FILE", Value = 208)]
        MT_ISO_FILE_SERVER_FILE = 208,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_DEVICETUNNEL_AGENT_SETUP", Value = 209)]
        MT_DEVICETUNNEL_AGENT_SETUP = 209,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_DEVICETUNNEL_AGENT_STATUS", Value = 210)]
        MT_DEVICETUNNEL_AGENT_STATUS = 210,
            
        /// <summary>
        /// Values 211 through 214 are unused before 215, and 217 through 219 are unused before 220.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MT_REMOTE_VIEW_REQUEST", Value = 215)]
        MT_REMOTE_VIEW_REQUEST = 215,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_REMOTE_VIEW_RESPONSE", Value = 216)]
        MT_REMOTE_VIEW_RESPONSE = 216,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_LICENSE_STATUS", Value = 220)]
        MT_LICENSE_STATUS = 220,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_LICENSE_ACTIVATION", Value = 221)]
        MT_LICENSE_ACTIVATION = 221,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_CANCEL_SEND_TM", Value = 222)]
        MT_CANCEL_SEND_TM = 222,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_TEST_CGC_ENABLE_DISABLE", Value = 223)]
        MT_TEST_CGC_ENABLE_DISABLE = 223,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_REGISTRATION_SETUP2_M2H", Value = 224)]
        MT_REGISTRATION_SETUP2_M2H = 224,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_REGISTRATION_STATUS2_M2H", Value = 225)]
        MT_REGISTRATION_STATUS2_M2H = 225,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_STORE_AND_FORWARD_REQUEST", Value = 226)]
        MT_STORE_AND_FORWARD_REQUEST = 226,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_STORE_AND_FORWARD_RESPONSE", Value = 227)]
        MT_STORE_AND_FORWARD_RESPONSE = 227,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_REMOTE_MACHINE_COMMAND", Value = 228)]
        MT_REMOTE_MACHINE_COMMAND = 228,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_REMOTE_MACHINE_STATUS", Value = 229)]
        MT_REMOTE_MACHINE_STATUS = 229,
            
        /// <summary>
        /// 230 through 245 are unused, so 246 is the only member between 229 and 250.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MT_OSN_INITIATE_SESSION", Value = 246)]
        MT_OSN_INITIATE_SESSION = 246,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_DIAGNOSTIC_BRAIN_DATA_FILES", Value = 250)]
        MT_DIAGNOSTIC_BRAIN_DATA_FILES = 250,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_DIAGNOSTIC_BRAIN_REQUEST_DATA_FILES", Value = 251)]
        MT_DIAGNOSTIC_BRAIN_REQUEST_DATA_FILES = 251,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_DIAGNOSTIC_BRAIN_FILE_UPLOAD", Value = 252)]
        MT_DIAGNOSTIC_BRAIN_FILE_UPLOAD = 252,
            
        /// <summary>
        /// 253 through 259 are unused before 260, and 261 through 269 are unused before 270.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MT_TIMBER_OFFICE_FILE_M2H", Value = 260)]
        MT_TIMBER_OFFICE_FILE_M2H = 260,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_FACTORY_DATA_MONITOR_SETUP", Value = 270)]
        MT_FACTORY_DATA_MONITOR_SETUP = 270,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_FACTORY_DATA_MONITOR_REPORT", Value = 271)]
        MT_FACTORY_DATA_MONITOR_REPORT = 271,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_FACTORY_DATA_MONITOR_TRIGGER", Value = 272)]
        MT_FACTORY_DATA_MONITOR_TRIGGER = 272,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_FACTORY_DATA_MONITOR_STATUS", Value = 273)]
        MT_FACTORY_DATA_MONITOR_STATUS = 273,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_FACTORY_DATA_MONITOR_NOTIFICATION", Value = 274)]
        MT_FACTORY_DATA_MONITOR_NOTIFICATION = 274,
            
        /// <summary>
        /// The _2 run at 275–279 follows the same name order as 270–274, offset by five. For
        /// example, SETUP is 270 and SETUP_2 is 275, and NOTIFICATION is 274 and NOTIFICATION_2 is
        /// 279. The offset is a fact of the numbers only; no code here maps one to the other.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MT_FACTORY_DATA_MONITOR_SETUP_2", Value = 275)]
        MT_FACTORY_DATA_MONITOR_SETUP_2 = 275,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_FACTORY_DATA_MONITOR_REPORT_2", Value = 276)]
        MT_FACTORY_DATA_MONITOR_REPORT_2 = 276,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_FACTORY_DATA_MONITOR_TRIGGER_2", Value = 277)]
        MT_FACTORY_DATA_MONITOR_TRIGGER_2 = 277,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_FACTORY_DATA_MONITOR_STATUS_2", Value = 278)]
        MT_FACTORY_DATA_MONITOR_STATUS_2 = 278,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_FACTORY_DATA_MONITOR_NOTIFICATION_2", Value = 279)]
        MT_FACTORY_DATA_MONITOR_NOTIFICATION_2 = 279,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_GSIX_OTA_REQUEST_H2M", Value = 280)]
        MT_GSIX_OTA_REQUEST_H2M = 280,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_GSIX_OTA_RESPONSE_M2H", Value = 281)]
        MT_GSIX_OTA_RESPONSE_M2H = 281,
            
        /// <summary>
        /// 282 through 284 are unused. After 286, nothing is defined until 400.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MT_GSIX_LOG_POLL", Value = 285)]
        MT_GSIX_LOG_POLL = 285,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_MTG_OP_EVENT", Value = 286)]
        MT_MTG_OP_EVENT = 286,
            
        /// <summary>
        /// 400 still fits in two varint bytes: 400 = 3 × 128 + 16, giving 0x90 0x03. Values 400
        /// through 406 are contiguous and share the MTG prefix.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MT_MTG_TSMD_SESSION_CONTEXT", Value = 400)]
        MT_MTG_TSMD_SESSION_CONTEXT = 400,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_MTG_TSMD_SESSION_CONTEXT_ACK", Value = 401)]
        MT_MTG_TSMD_SESSION_CONTEXT_ACK = 401,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_MTG_TSMD_TS_CHUNK", Value = 402)]
        MT_MTG_TSMD_TS_CHUNK = 402,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_MTG_TSMD_TS_CHUNK_SET_ACK", Value = 403)]
        MT_MTG_TSMD_TS_CHUNK_SET_ACK = 403,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_MTG_CES_SESSION_CONTEXT", Value = 404)]
        MT_MTG_CES_SESSION_CONTEXT = 404,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_MTG_CES_TS_CHUNK_SET", Value = 405)]
        MT_MTG_CES_TS_CHUNK_SET = 405,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_MTG_TSMD_TS_CHUNK_SET", Value = 406)]
        MT_MTG_TSMD_TS_CHUNK_SET = 406,
            
        /// <summary>
        /// Values 407 through 411 are contiguous and share the SNAPSHOTV2 prefix. They are separate
        /// from the snapshot members at 187–189 and 200.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MT_SNAPSHOTV2_STATUS", Value = 407)]
        MT_SNAPSHOTV2_STATUS = 407,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_SNAPSHOTV2_DATA", Value = 408)]
        MT_SNAPSHOTV2_DATA = 408,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_SNAPSHOTV2_CONFIG", Value = 409)]
        MT_SNAPSHOTV2_CONFIG = 409,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_SNAPSHOTV2_LEASE_REQ", Value = 410)]
        MT_SNAPSHOTV2_LEASE_REQ = 410,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_SNAPSHOTV2_STATUS_REQ", Value = 411)]
        MT_SNAPSHOTV2_STATUS_REQ = 411,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_IMAGE_SET_UPLOAD", Value = 412)]
        MT_IMAGE_SET_UPLOAD = 412,
            
        /// <summary>
        /// 413 through 415 are unused before 416. Further on, 420 and 421 are unused before 422,
        /// and 423 and 424 are unused before 425.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MT_ROBOTICS_WORKBENCH_LOG", Value = 416)]
        MT_ROBOTICS_WORKBENCH_LOG = 416,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_IPM_DEBUG_FILES", Value = 417)]
        MT_IPM_DEBUG_FILES = 417,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_IPM_ENGINEERING_METRICS_EVENT", Value = 418)]
        MT_IPM_ENGINEERING_METRICS_EVENT = 418,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_VPU_ULTRA_SPARSE_LOG", Value = 419)]
        MT_VPU_ULTRA_SPARSE_LOG = 419,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_IPM_LOG_POLL_REQUEST", Value = 422)]
        MT_IPM_LOG_POLL_REQUEST = 422,
            
        /// <summary>
        /// Values 425 through 428 alternate between H2M and M2H suffixes, so each pair differs by
        /// one number.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MT_CVML_FILE_DOWNLOAD_H2M", Value = 425)]
        MT_CVML_FILE_DOWNLOAD_H2M = 425,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_CVML_FILE_DOWNLOAD_STATUS_M2H", Value = 426)]
        MT_CVML_FILE_DOWNLOAD_STATUS_M2H = 426,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_CVML_DIAGNOSTICS_SCRIPT_H2M", Value = 427)]
        MT_CVML_DIAGNOSTICS_SCRIPT_H2M = 427,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_CVML_DIAGNOSTICS_SCRIPT_STATUS_M2H", Value = 428)]
        MT_CVML_DIAGNOSTICS_SCRIPT_STATUS_M2H = 428,
            
        /// <summary>
        /// After 428, nothing is defined until 501. 500 itself is unused.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MT_WEBSOCK_AUTH_REQUEST_M2H", Value = 501)]
        MT_WEBSOCK_AUTH_REQUEST_M2H = 501,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_WEBSOCK_AUTH_RESPONSE_H2M", Value = 502)]
        MT_WEBSOCK_AUTH_RESPONSE_H2M = 502,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_GREENSTAR_SETUP_M2H_GSIX", Value = 503)]
        MT_GREENSTAR_SETUP_M2H_GSIX = 503,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_GREENSTAR_LOGGED_DATA_M2H_GSIX", Value = 504)]
        MT_GREENSTAR_LOGGED_DATA_M2H_GSIX = 504,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_GREENSTAR_CONFIRMATION_OF_RECEIPT_H2M_GSIX", Value = 505)]
        MT_GREENSTAR_CONFIRMATION_OF_RECEIPT_H2M_GSIX = 505,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_GREENSTAR_SETUP_RESPONSE_M2H_GSIX", Value = 506)]
        MT_GREENSTAR_SETUP_RESPONSE_M2H_GSIX = 506,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_GREENSTAR_SETUP_DATA_H2M_GSIX", Value = 507)]
        MT_GREENSTAR_SETUP_DATA_H2M_GSIX = 507,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_GREENSTAR_SYNC_REQUEST_M2H_GSIX", Value = 508)]
        MT_GREENSTAR_SYNC_REQUEST_M2H_GSIX = 508,
            
        /// <summary>
        /// 509 through 519 are unused. Values 520 through 534 are contiguous again.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MT_GREENSTAR_PRESCRIPTION_COMMAND_GSIX", Value = 520)]
        MT_GREENSTAR_PRESCRIPTION_COMMAND_GSIX = 520,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_GREENSTAR_PRESCRIPTION_STATUS_GSIX", Value = 521)]
        MT_GREENSTAR_PRESCRIPTION_STATUS_GSIX = 521,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_GREENSTAR_DATA_REQUEST", Value = 522)]
        MT_GREENSTAR_DATA_REQUEST = 522,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_GREENSTAR_DATA_REQUEST_STATUS", Value = 523)]
        MT_GREENSTAR_DATA_REQUEST_STATUS = 523,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_CONTROLLER_INFO", Value = 524)]
        MT_CONTROLLER_INFO = 524,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_LOCATION_HISTORY_FOR_CONSUMER_MOBILE", Value = 525)]
        MT_LOCATION_HISTORY_FOR_CONSUMER_MOBILE = 525,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_EQUIPMENT_INBOUND_MEASUREMENTS", Value = 526)]
        MT_EQUIPMENT_INBOUND_MEASUREMENTS = 526,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_CONSTRUCTION_FORESTRY_ENG_DATA", Value = 527)]
        MT_CONSTRUCTION_FORESTRY_ENG_DATA = 527,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_DEVICE_CONTEXT_UPDATE_T2H", Value = 528)]
        MT_DEVICE_CONTEXT_UPDATE_T2H = 528,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_PFR_PAYLOAD_REQUEST_MESSAGE", Value = 529)]
        MT_PFR_PAYLOAD_REQUEST_MESSAGE = 529,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_PFR_PAYLOAD_DOWNLOAD_RESPONSE", Value = 530)]
        MT_PFR_PAYLOAD_DOWNLOAD_RESPONSE = 530,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_CONTROLLER_INFO_2", Value = 531)]
        MT_CONTROLLER_INFO_2 = 531,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_MATERIAL_PROPERTY_SENSING", Value = 532)]
        MT_MATERIAL_PROPERTY_SENSING = 532,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_LONESTAR", Value = 533)]
        MT_LONESTAR = 533,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_CES_HD_DOC_CONFIG_REQUEST", Value = 534)]
        MT_CES_HD_DOC_CONFIG_REQUEST = 534,
            
        /// <summary>
        /// After 534, numbering jumps to 1100. Values 1100 through 1102 are the only members
        /// between 535 and 8000.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MT_VDPE_UPLOAD_FILE", Value = 1100)]
        MT_VDPE_UPLOAD_FILE = 1100,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_VDPE_PROGRAM_REQUEST", Value = 1101)]
        MT_VDPE_PROGRAM_REQUEST = 1101,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MT_VDPE_PROGRAM_STATUS", Value = 1102)]
        MT_VDPE_PROGRAM_STATUS = 1102,
            
        /// <summary>
        /// 8001 is the largest value and the last member, written with no trailing comma. It
        /// encodes as two bytes: 8001 = 62 × 128 + 65, giving 0xC1 (65 with the continuation bit)
        /// then 0x3E. Any value added above 16383 would need three bytes. A new member must keep
        /// its number unique, because two members sharing a number would make a decoded frame
        /// ambiguous by name.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"MT_WIRTGEN_GRANULE", Value = 8001)]
        MT_WIRTGEN_GRANULE = 8001
    }

}
#pragma warning restore CS1591, CS0612, CS3021, IDE1006
