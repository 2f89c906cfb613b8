// Written for 025 (defined nowhere in the source): values that the RCD model implementations share.
namespace RallaRia.CommonDataFramework.Plugins.RCD.Models
{
    public static class Constants
    {
        /// <summary>
        /// The characters that a name written as a card file name may not hold: those a FAT or NTFS
        /// card refuses in a file name, whatever the system the program runs on.
        /// </summary>
        public static readonly char[] IllegalFileNameChars = { '<', '>', ':', '"', '/', '\\', '|', '?', '*' };
    }
}
