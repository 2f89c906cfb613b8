using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace Teltano.IO
{
    public static class IO
    {
        /// <summary>
        /// The files of a folder (and of its subfolders, with subfolders) matching the filter, e.g. "*.shp", or any of
        /// the patterns of a filter such as "*.kml|*.kmz", sorted.
        /// </summary>
        public static List<string> BrowseFiles(string folder, bool subfolders, string filter)
        {
            var option = subfolders ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly;
            return filter.Split('|').SelectMany(f => Directory.GetFiles(folder, f, option)).Distinct().OrderBy(f => f, StringComparer.OrdinalIgnoreCase).ToList();
        }

        /// <summary>
        /// The name without the characters a file name can't hold.
        /// </summary>
        public static string RemoveInvalidFilenameChars(this string name)
        {
            var invalid = Path.GetInvalidFileNameChars().Concat(new[] { '<', '>', ':', '"', '/', '\\', '|', '?', '*' });
            return new string(name.Where(ch => !invalid.Contains(ch)).ToArray());
        }

        /// <summary>
        /// Deletes everything in a folder, read-only files too; with deleteFolder the folder itself as well.
        /// </summary>
        public static void DeleteFolderRecursively2(string folder, bool deleteFolder = false)
        {
            var dir = new DirectoryInfo(folder);
            if (!dir.Exists)
                return;
            foreach (var file in dir.GetFiles())
            {
                file.Attributes = FileAttributes.Normal;
                file.Delete();
            }
            foreach (var sub in dir.GetDirectories())
                DeleteFolderRecursively2(sub.FullName, true);
            if (deleteFolder)
                dir.Delete();
        }

        /// <summary>
        /// Copies a folder's files and subfolders into target, replacing files already there.
        /// </summary>
        public static void CopyFilesRecursively(string source, string target)
        {
            Directory.CreateDirectory(target);
            foreach (var file in Directory.GetFiles(source))
                File.Copy(file, Path.Combine(target, Path.GetFileName(file)), true);
            foreach (var sub in Directory.GetDirectories(source))
                CopyFilesRecursively(sub, Path.Combine(target, Path.GetFileName(sub)));
        }

        /// <summary>
        /// Client, farm and field of an AGCO shapefile, named by the folders that hold it
        /// (...\client\farm\field\BOUNDARY.shp); a level that is missing gives null.
        /// </summary>
        public static (string client, string farm, string field) GetAgcoCFTAtts(string shpPath)
        {
            var field = Directory.GetParent(Path.GetFullPath(shpPath));
            var farm = field?.Parent;
            var client = farm?.Parent;
            return (client?.Name, farm?.Name, field?.Name);
        }
    }

    /// <summary>
    /// Windows drive letters standing for folders (SUBST), to shorten long paths.
    /// </summary>
    public static class Subst
    {
        private static void Run(string args)
        {
            using (var process = Process.Start(new ProcessStartInfo("subst", args) { UseShellExecute = false, CreateNoWindow = true }))
            {
                process.WaitForExit();
                if (process.ExitCode != 0)
                    throw new IOException("subst " + args + " failed");
            }
        }

        public static void MapDrive(char letter, string folder)
        {
            Run(letter + ": \"" + folder.TrimEnd('\\') + "\"");
        }

        public static void UnmapDrive(char letter)
        {
            Run(letter + ": /D");
        }

        /// <summary>
        /// The last letter, from Z down, that no drive uses.
        /// </summary>
        public static char GetAvailable()
        {
            var used = DriveInfo.GetDrives().Select(d => char.ToUpperInvariant(d.Name[0])).ToList();
            for (char letter = 'Z'; letter >= 'D'; letter--)
                if (!used.Contains(letter))
                    return letter;
            throw new IOException("No drive letter is free");
        }
    }

    public static class ZIP
    {
        /// <summary>
        /// Extracts a zip file into a folder of the temp folder (folderName\zip name) and returns that folder; with
        /// clean, what an earlier extraction left there is deleted first.
        /// </summary>
        public static string Unzip(string zipFile, bool clean, string folderName)
        {
            string folder = Path.Combine(Path.GetTempPath(), folderName ?? "", Path.GetFileNameWithoutExtension(zipFile));
            if (clean)
                IO.DeleteFolderRecursively2(folder, true);
            Directory.CreateDirectory(folder);
            using (var archive = ZipFile.OpenRead(zipFile))
                foreach (var entry in archive.Entries.Where(e => e.Name.Length > 0))
                {
                    string path = Path.Combine(folder, entry.FullName);
                    Directory.CreateDirectory(Path.GetDirectoryName(path));
                    entry.ExtractToFile(path, true);
                }
            return folder;
        }

        /// <summary>
        /// Extracts a KMZ and gives the path of the KML it holds; false when it holds none or can't be read.
        /// </summary>
        public static (bool, string) Extract_KMZ(string kmzFile)
        {
            try
            {
                string kml = IO.BrowseFiles(Unzip(kmzFile, true, "KMZ"), true, "*.kml").FirstOrDefault();
                return (kml != null, kml);
            }
            catch (Exception)
            {
                return (false, null);
            }
        }
    }
}
