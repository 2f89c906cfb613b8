/*
 * Regex forms of the HID file name patterns; HidMapperFactory turns each * into .* before
 * matching.
 */
namespace RallaRia.CommonDataFramework.HidExtractor.Hid
{
    public static class HidRegExConstants
    {
        public const string MODULE = @"MODULE*\.TXT";
        public const string HIDC = @"HIDC*\.TXT";
        public const string HIDCB = @"HIDC*B\.TXT";
        public const string HIDDZ = @"HIDC*C.770\.TXT";
    }
}
