/*
 * Defines the configuration key numbers of the robotic mower protobuf model in numbered blocks.
 * Buffer keys take 0 to 3 and geo-fence keys take 15 to 27. From 50 to 93 come the cellular,
 * logging, UART, cloud, device, GPS, gateway, route and monitor keys. Only the number of a key is
 * serialized, so each member's ProtoEnum value must equal its C# value and stay unchanged once in
 * use. The gaps 4 to 14 and 28 to 49 name no member.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.roboticmower
{
    [global::ProtoBuf.ProtoContract(Name = @"ConfigKeys")]
    public enum ConfigKeys
    {

        /// <summary>
        /// BUFFER_RMCP at 0 is the default of any unassigned ConfigKeys field, so a field that was
        /// never set holds this buffer key rather than no key.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"BUFFER_RMCP", Value = 0)]
        BUFFER_RMCP = 0,

        /// <summary>
        /// Each buffer setting comes as a pair, a key followed by its _TIME key one number higher:
        /// 0 with 1, and 2 with 3.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"BUFFER_RMCP_TIME", Value = 1)]
        BUFFER_RMCP_TIME = 1,

        [global::ProtoBuf.ProtoEnum(Name = @"BUFFER_TELEMETRY", Value = 2)]
        BUFFER_TELEMETRY = 2,

        [global::ProtoBuf.ProtoEnum(Name = @"BUFFER_TELEMETRY_TIME", Value = 3)]
        BUFFER_TELEMETRY_TIME = 3,

        /// <summary>
        /// The geo-fence block starts at 15, leaving 4 through 14 without a member.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"GEO_FENCE_GPS_TRANSMISSION_ENABLE", Value = 15)]
        GEO_FENCE_GPS_TRANSMISSION_ENABLE = 15,

        /// <summary>
        /// Latitude, longitude, radius and hysteresis of the center yard take 16 to 19, in that
        /// order.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"GEO_FENCE_CENTER_YARD_LATITUDE", Value = 16)]
        GEO_FENCE_CENTER_YARD_LATITUDE = 16,

        [global::ProtoBuf.ProtoEnum(Name = @"GEO_FENCE_CENTER_YARD_LONGITUDE", Value = 17)]
        GEO_FENCE_CENTER_YARD_LONGITUDE = 17,

        [global::ProtoBuf.ProtoEnum(Name = @"GEO_FENCE_CENTER_YARD_RADIUS_METER", Value = 18)]
        GEO_FENCE_CENTER_YARD_RADIUS_METER = 18,

        [global::ProtoBuf.ProtoEnum(Name = @"GEO_FENCE_CENTER_YARD_HYSTERESIS_METER", Value = 19)]
        GEO_FENCE_CENTER_YARD_HYSTERESIS_METER = 19,

        /// <summary>
        /// The OUTSIDE and INSIDE algorithm keys mirror each other three positions apart. Outside
        /// takes 20, 21 and 22 and inside takes 23, 24 and 25, both in the order GPS location time,
        /// distance check time, then distance check distance.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"GEO_FENCE_ALGORITHM_OUTSIDE_GPS_LOCATION_ON_TIME_SEC", Value = 20)]
        GEO_FENCE_ALGORITHM_OUTSIDE_GPS_LOCATION_ON_TIME_SEC = 20,

        [global::ProtoBuf.ProtoEnum(Name = @"GEO_FENCE_ALGORITHM_OUTSIDE_DISTANCE_CHECK_ON_TIME_SEC", Value = 21)]
        GEO_FENCE_ALGORITHM_OUTSIDE_DISTANCE_CHECK_ON_TIME_SEC = 21,

        [global::ProtoBuf.ProtoEnum(Name = @"GEO_FENCE_ALGORITHM_OUTSIDE_DISTANCE_CHECK_DISTANCE_METER", Value = 22)]
        GEO_FENCE_ALGORITHM_OUTSIDE_DISTANCE_CHECK_DISTANCE_METER = 22,

        [global::ProtoBuf.ProtoEnum(Name = @"GEO_FENCE_ALGORITHM_INSIDE_GPS_LOCATION_ON_TIME_SEC", Value = 23)]
        GEO_FENCE_ALGORITHM_INSIDE_GPS_LOCATION_ON_TIME_SEC = 23,

        [global::ProtoBuf.ProtoEnum(Name = @"GEO_FENCE_ALGORITHM_INSIDE_DISTANCE_CHECK_ON_TIME_SEC", Value = 24)]
        GEO_FENCE_ALGORITHM_INSIDE_DISTANCE_CHECK_ON_TIME_SEC = 24,

        [global::ProtoBuf.ProtoEnum(Name = @"GEO_FENCE_ALGORITHM_INSIDE_DISTANCE_CHECK_DISTANCE_METER", Value = 25)]
        GEO_FENCE_ALGORITHM_INSIDE_DISTANCE_CHECK_DISTANCE_METER = 25,

        /// <summary>
        /// The two further geo-fence switches, 26 and 27, close the block.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"GEO_FENCE_GPS_BUFFERING_ENABLE", Value = 26)]
        GEO_FENCE_GPS_BUFFERING_ENABLE = 26,

        [global::ProtoBuf.ProtoEnum(Name = @"GEO_FENCE_GPS_TRANSMISSION_ON_FENCE_TRANSITION_ENABLE", Value = 27)]
        GEO_FENCE_GPS_TRANSMISSION_ON_FENCE_TRANSITION_ENABLE = 27,

        /// <summary>
        /// The cellular block starts at 50, so no member uses 28 through 49.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"CELLULAR_RECONNECT_COUNT", Value = 50)]
        CELLULAR_RECONNECT_COUNT = 50,

        [global::ProtoBuf.ProtoEnum(Name = @"CELLULAR_RECONNECT_INTERVAL", Value = 51)]
        CELLULAR_RECONNECT_INTERVAL = 51,

        [global::ProtoBuf.ProtoEnum(Name = @"CELLULAR_MODEM_CTRL_TTY", Value = 52)]
        CELLULAR_MODEM_CTRL_TTY = 52,

        [global::ProtoBuf.ProtoEnum(Name = @"CELLULAR_MODEM_QMI_DEVICE", Value = 53)]
        CELLULAR_MODEM_QMI_DEVICE = 53,

        [global::ProtoBuf.ProtoEnum(Name = @"CELLULAR_MODEM_APN", Value = 54)]
        CELLULAR_MODEM_APN = 54,

        [global::ProtoBuf.ProtoEnum(Name = @"CELLULAR_RSSI_THRESHOLD", Value = 55)]
        CELLULAR_RSSI_THRESHOLD = 55,

        [global::ProtoBuf.ProtoEnum(Name = @"CELLULAR_TEST_HOST", Value = 56)]
        CELLULAR_TEST_HOST = 56,

        [global::ProtoBuf.ProtoEnum(Name = @"CELLULAR_TEST_INTERVAL", Value = 57)]
        CELLULAR_TEST_INTERVAL = 57,

        /// <summary>
        /// The logging keys 58 to 60 sit between the cellular keys and the VCU_UART pair at 61 and
        /// 62.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"LOG_STDERR", Value = 58)]
        LOG_STDERR = 58,

        [global::ProtoBuf.ProtoEnum(Name = @"LOG_LEVEL", Value = 59)]
        LOG_LEVEL = 59,

        [global::ProtoBuf.ProtoEnum(Name = @"LOG_FILE", Value = 60)]
        LOG_FILE = 60,

        [global::ProtoBuf.ProtoEnum(Name = @"VCU_UART_PORT", Value = 61)]
        VCU_UART_PORT = 61,

        [global::ProtoBuf.ProtoEnum(Name = @"VCU_UART_PARAMS", Value = 62)]
        VCU_UART_PARAMS = 62,

        /// <summary>
        /// The cloud keys run from 63 to 82 without gaps. From CLOUD_TOPICS_RMCP_OUT at 76 on they
        /// name topics in pairs, but the _IN and _OUT order differs between pairs: RMCP lists OUT
        /// first, while TELEMETRY lists IN first.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"CLOUD_USERNAME", Value = 63)]
        CLOUD_USERNAME = 63,

        [global::ProtoBuf.ProtoEnum(Name = @"CLOUD_URL", Value = 64)]
        CLOUD_URL = 64,

        [global::ProtoBuf.ProtoEnum(Name = @"CLOUD_PASS", Value = 65)]
        CLOUD_PASS = 65,

        [global::ProtoBuf.ProtoEnum(Name = @"CLOUD_ROOT_CERT", Value = 66)]
        CLOUD_ROOT_CERT = 66,

        [global::ProtoBuf.ProtoEnum(Name = @"CLOUD_DEVICE_CERT", Value = 67)]
        CLOUD_DEVICE_CERT = 67,

        [global::ProtoBuf.ProtoEnum(Name = @"CLOUD_DEVICE_PRIVATE_KEY", Value = 68)]
        CLOUD_DEVICE_PRIVATE_KEY = 68,

        [global::ProtoBuf.ProtoEnum(Name = @"CLOUD_DEVICE_NAME", Value = 69)]
        CLOUD_DEVICE_NAME = 69,

        [global::ProtoBuf.ProtoEnum(Name = @"CLOUD_TEST_PINGPONG", Value = 70)]
        CLOUD_TEST_PINGPONG = 70,

        [global::ProtoBuf.ProtoEnum(Name = @"CLOUD_TEST_PERIOD", Value = 71)]
        CLOUD_TEST_PERIOD = 71,

        [global::ProtoBuf.ProtoEnum(Name = @"CLOUD_CONNECT_TIMEOUT", Value = 72)]
        CLOUD_CONNECT_TIMEOUT = 72,

        [global::ProtoBuf.ProtoEnum(Name = @"CLOUD_RECONNECT_TIMEOUT", Value = 73)]
        CLOUD_RECONNECT_TIMEOUT = 73,

        [global::ProtoBuf.ProtoEnum(Name = @"CLOUD_DISCONNECT_TIMEOUT", Value = 74)]
        CLOUD_DISCONNECT_TIMEOUT = 74,

        [global::ProtoBuf.ProtoEnum(Name = @"CLOUD_KEEP_ALIVE", Value = 75)]
        CLOUD_KEEP_ALIVE = 75,

        [global::ProtoBuf.ProtoEnum(Name = @"CLOUD_TOPICS_RMCP_OUT", Value = 76)]
        CLOUD_TOPICS_RMCP_OUT = 76,

        [global::ProtoBuf.ProtoEnum(Name = @"CLOUD_TOPICS_RMCP_IN", Value = 77)]
        CLOUD_TOPICS_RMCP_IN = 77,

        [global::ProtoBuf.ProtoEnum(Name = @"CLOUD_TOPICS_TELEMETRY_IN", Value = 78)]
        CLOUD_TOPICS_TELEMETRY_IN = 78,

        [global::ProtoBuf.ProtoEnum(Name = @"CLOUD_TOPICS_TELEMETRY_OUT", Value = 79)]
        CLOUD_TOPICS_TELEMETRY_OUT = 79,

        [global::ProtoBuf.ProtoEnum(Name = @"CLOUD_TOPICS_TEST_PING", Value = 80)]
        CLOUD_TOPICS_TEST_PING = 80,

        [global::ProtoBuf.ProtoEnum(Name = @"CLOUD_TOPICS_TEST_PONG", Value = 81)]
        CLOUD_TOPICS_TEST_PONG = 81,

        [global::ProtoBuf.ProtoEnum(Name = @"CLOUD_TOPICS_CONTROL_IN", Value = 82)]
        CLOUD_TOPICS_CONTROL_IN = 82,

        /// <summary>
        /// Device keys 83 to 85 follow the cloud block. After them come single keys for GPS,
        /// gateway resend, route expiry and monitoring, up to 91.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"DEVICE_SERIAL", Value = 83)]
        DEVICE_SERIAL = 83,

        [global::ProtoBuf.ProtoEnum(Name = @"DEVICE_EEPROM_FILE", Value = 84)]
        DEVICE_EEPROM_FILE = 84,

        [global::ProtoBuf.ProtoEnum(Name = @"DEVICE_PART_NUM", Value = 85)]
        DEVICE_PART_NUM = 85,

        [global::ProtoBuf.ProtoEnum(Name = @"GPS_RETRYTIME", Value = 86)]
        GPS_RETRYTIME = 86,

        [global::ProtoBuf.ProtoEnum(Name = @"GW_RESEND_RETRIES_NUMBER", Value = 87)]
        GW_RESEND_RETRIES_NUMBER = 87,

        [global::ProtoBuf.ProtoEnum(Name = @"GW_TIMEOUT_BETWEEN_RESEND", Value = 88)]
        GW_TIMEOUT_BETWEEN_RESEND = 88,

        [global::ProtoBuf.ProtoEnum(Name = @"RMCP_ROUTES_EXPIRE", Value = 89)]
        RMCP_ROUTES_EXPIRE = 89,

        [global::ProtoBuf.ProtoEnum(Name = @"MONITOR_PERIOD", Value = 90)]
        MONITOR_PERIOD = 90,

        [global::ProtoBuf.ProtoEnum(Name = @"MONITOR_DUMP_PERIOD", Value = 91)]
        MONITOR_DUMP_PERIOD = 91,

        /// <summary>
        /// USB_UART_PORT and USB_UART_PARAMS, at 92 and 93, repeat the PORT-then-PARAMS order of
        /// the VCU_UART pair. They hold the highest values, so a new key added at the end would
        /// take 94.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"USB_UART_PORT", Value = 92)]
        USB_UART_PORT = 92,

        [global::ProtoBuf.ProtoEnum(Name = @"USB_UART_PARAMS", Value = 93)]
        USB_UART_PARAMS = 93,
    }
}
