/*
 * Header names of HID text file columns, used as the first lookup key when a mapper reads a row;
 * each mapper pairs a name with a fallback position. The fields are static and writable, so a
 * change at run time alters every later lookup.
 */
namespace RallaRia.CommonDataFramework.HidExtractor.Hid
{
    public class HidColumns
    {
        public static string ModuleId = "Module ID";
        public static string SerialNumber = "Module SN";
        public static string Latitude = "Lat";
        public static string Longitude = "Lon";
        public static string CreationDateGmt = "GMT Date";
        public static string CreationTimeGmt = "GMT Time";
        public static string CreationDateLocal = "Local Date";
        public static string CreationTimeLocal = "Local Time";
        public static string TagCount = "Tag Count";
        /// <summary>
        /// HidModuleMapper reads this into HidModule.Client, while the HIDC mappers read the Client
        /// header instead.
        /// </summary>
        public static string GinClientId = "Gin Client ID";
        public static string Client = "Client";
        public static string Farm = "Farm";
        public static string Field = "Field";
        public static string Variety = "Variety";
        /// <summary>
        /// HidModuleMapper reads Machine SN, HidCMapper reads Machine VIN and HidCbMapper reads
        /// Machine PIN, all into MachineSerialNumber.
        /// </summary>
        public static string MachineSerialNumber = "Machine SN";
        public static string MachineVin = "Machine VIN";
        public static string MachinePin = "Machine PIN";
        public static string Operator = "Operator";
        public static string GinId = "Gin ID";
        public static string ProducerId = "Producer ID";
        public static string Moisture = "Moisture (%)";
        public static string BaleDiameter = "Diameter (cm)";
        public static string BaleWeight = "Weight (kg)";
        public static string DropLatitude = "Drop Lat";
        public static string DropLongitude = "Drop Lon";
        public static string IncrementalArea = "Incremental Area (Sq m)";
        public static string Comment = "Comment";
    }
}
