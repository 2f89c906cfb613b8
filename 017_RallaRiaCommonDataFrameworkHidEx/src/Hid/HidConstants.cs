/*
 * Wildcard file name patterns for the three HID file kinds, and placeholder texts for a missing
 * module ID or serial number.
 */
namespace RallaRia.CommonDataFramework.HidExtractor.Hid
{
    public static class HidConstants
    {
        public const string MODULE = "MODULE*.TXT";
        public const string HIDC = "HIDC*.TXT";
        public const string HIDCB = "HIDC*B.TXT";
        public const string NoModuleId = "No Module ID";
        public const string NoSerialNumber = "No SN";
    }
}
