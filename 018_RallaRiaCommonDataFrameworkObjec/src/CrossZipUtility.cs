/*
 * Extracts each zip entry under a target directory, creating folders as needed and overwriting
 * existing files. Each entry path is resolved against the target, and the entry is skipped unless
 * it lands inside it, so names such as "../x" or rooted paths are not written.
 */
using System;
using System.IO;
using System.IO.Compression;

namespace RallaRia.CommonDataFramework.ObjectModel.Utilities
{
    public class CrossZipUtility : ICrossZipUtility
    {
        public void ExtractZipFileToDirectory(string pathFileZip, string pathDirectory)
        {
            using (var archive = ZipFile.Open(pathFileZip, ZipArchiveMode.Read))
            {
                // The full path with a trailing separator makes the prefix test exact: with target
                // "out", a path under "out2" does not start with "out/". The test at 152 ignores
                // case.
                var targetRoot = Path.GetFullPath(Path.Combine(pathDirectory, "."));
                if (!targetRoot.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    targetRoot += Path.DirectorySeparatorChar;
                }

                foreach (ZipArchiveEntry archiveEntry in archive.Entries)
                {                    
                    // Backslashes become forward slashes so that entry paths written with either
                    // separator resolve the same way.
                    var entryName = archiveEntry.FullName.Replace(@"\", "/");
                    var file = new FileInfo(Path.Combine(pathDirectory, entryName));
                    
                    if (file.Directory == null)
                        continue;                    

                    if (!file.FullName.StartsWith(targetRoot, StringComparison.OrdinalIgnoreCase))
                        continue;
                    
                    var dirName = file.Directory.FullName;  
                    if (!Directory.Exists(dirName))
                    {
                        Directory.CreateDirectory(dirName);
                    }

                    //Is this entry a directory?
                    if(Path.GetFileName(file.FullName).Length == 0)
                    {                        
                        if (!Directory.Exists(file.FullName))
                        {
                            Directory.CreateDirectory(file.FullName);
                        }
                        continue;
                    }
                    
                    var filedir = Path.GetDirectoryName(file.FullName);
                    if (filedir != null)
                    {                        
                        Directory.CreateDirectory(filedir);

                        archiveEntry.ExtractToFile(file.FullName, true);
                    }
                }
            }
        }
    }
}
