using System.IO;

namespace Teltano.IXRAREX
{
    /// <summary>
    /// The export's helpers that the source names and does not hold: the card library's licence key
    /// and the folder copy of a merged card.
    /// </summary>
    internal static class Utils_Export
    {
        /// <summary>
        /// The vendor licence key handed to CNHV2ClassFactory. No key is made for it: it stays empty,
        /// and the factory refuses it.
        /// </summary>
        internal static readonly string _lic_key = string.Empty;

        /// <summary>
        /// Copies the files of <paramref name="sourceDirName"/> into <paramref name="destDirName"/>
        /// (created when missing, files overwritten), and its subfolders too when
        /// <paramref name="copySubDirs"/> is set.
        /// </summary>
        internal static void DirectoryCopy(string sourceDirName, string destDirName, bool copySubDirs)
        {
            DirectoryInfo dir = new DirectoryInfo(sourceDirName);
            if (!dir.Exists)
            {
                throw new DirectoryNotFoundException(sourceDirName);
            }
            Directory.CreateDirectory(destDirName);
            foreach (FileInfo file in dir.GetFiles())
            {
                file.CopyTo(Path.Combine(destDirName, file.Name), true);
            }
            if (copySubDirs)
            {
                foreach (DirectoryInfo subdir in dir.GetDirectories())
                {
                    DirectoryCopy(subdir.FullName, Path.Combine(destDirName, subdir.Name), true);
                }
            }
        }
    }
}
