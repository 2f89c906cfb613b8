/*
 * Static directory helpers that call System.IO directly rather than going through
 * FileSystem.Current: deletion after an existence check, case-insensitive path comparison, and
 * string-based extraction of the last or parent folder.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Core.Util
{
    public static class DirUtil
    {
        public static void DeleteIfExists(string dir)
        {
            // Null is rejected up front; a missing directory is ignored, and an existing one is
            // deleted together with all its contents.
            if (dir == null) throw new ArgumentNullException("dir");

            if (Directory.Exists(dir))
            {
                Directory.Delete(dir, true);
            }
        }

        public static Boolean AreSamePaths(string dirPath1, string dirPath2)
        {
            try
            {
                // Trailing separators are trimmed from the full paths, so "C:\a\" and "c:\A"
                // compare equal under the case-insensitive invariant comparison.
                string path1 = Path.GetFullPath(dirPath1).TrimEnd(Path.DirectorySeparatorChar);
                string path2 = Path.GetFullPath(dirPath2).TrimEnd(Path.DirectorySeparatorChar);

                return (String.Compare(path1, path2, true, CultureInfo.InvariantCulture) == 0);
            }
            catch
            {
                // Any exception, such as one from a null or invalid path, yields false instead of
                // being thrown.
                return false;
            }
        }

        public static String GetFolderName(String dirPath)
        {
            // Empty entries are dropped, so "a\b\" yields "b" and a path made only of separators
            // yields an empty string.
            var folders = dirPath.Split(new []{Path.DirectorySeparatorChar},
                                                   StringSplitOptions.RemoveEmptyEntries);
            if (folders.Length == 0)
                return String.Empty;
            return folders.Last();
        }

        public static String RemoveLastFolderFromPath(String dirPath)
        {
            return Path.GetDirectoryName(dirPath.TrimEnd(Path.DirectorySeparatorChar));
        }

        public static Boolean ContainsFiles(string dir, IEnumerable<string> patterns)
        {
            var di = new DirectoryInfo(dir);
            return di.Exists && (patterns.Any(pattern => di.GetFiles(pattern).Length > 0));
        }
    }
}
