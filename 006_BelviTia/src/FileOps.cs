/*
 * Static file helpers that report success as a bool and turn any exception into false, plus the
 * numeric codes used with CardException elsewhere. Null paths become an empty string, which makes
 * File.GetAttributes throw, so the helper returns false.
 */
using BelviTia;
using System;
using System.IO;

internal static class FileOps
{
    /// <summary>
    /// The values 4001 and 4002 also appear as literals in the index and read-only checks of the
    /// setup files.
    /// </summary>
    public const int IDS_FILE_NOCREATE_FMT = 4000;
    public const int IDS_INVALID_INDEX = 4001;
    public const int IDS_READONLY_ERROR = 4002;

    /// <summary>
    /// For a directory, deletes only the files directly inside it and leaves its subdirectories and
    /// the directory itself; for a file, deletes the file. A failure partway leaves the earlier
    /// deletions in place.
    /// </summary>
    public static bool DeleteFileOrContents(string path)
    {
        path = path ?? "";

        try
        {
            if ((File.GetAttributes(path) & FileAttributes.Directory) == FileAttributes.Directory)
            {
                string[] f = Directory.GetFiles(path);
                foreach (string ff in f)
                    File.Delete(ff);
            }
            else
                File.Delete(path);

            return true;
        }
        catch (Exception)
        {
            return false;
        }
    }

    /// <summary>
    /// Deletes a directory's top-level files and then the directory. Directory.Delete is called
    /// without recursion, so it throws when subdirectories remain and the method returns false. A
    /// plain file also returns false.
    /// </summary>
    public static bool DeleteDirectoryTree(string path)
    {
        path = path ?? "";

        try
        {
            if ((File.GetAttributes(path) & FileAttributes.Directory) == FileAttributes.Directory)
            {
                string[] f = Directory.GetFiles(path);
                foreach (string ff in f)
                    File.Delete(ff);

                Directory.Delete(path);

                return true;
            }
            else
                return false;
        }
        catch (Exception)
        {
            return false;
        }
    }

    /// <summary>
    /// A source directory is copied to destination/&lt;name&gt;, overwriting its files, with
    /// subdirectories copied recursively. A source file is copied into destination with overwrite.
    /// Both paths must already exist, because attributes are read for each. A failed subdirectory
    /// copy stops the work and returns false, leaving what was already copied.
    /// </summary>
    public static bool CopyPath(string source, string destination)
    {
        source = source ?? "";
        destination = destination ?? "";

        try
        {
            FileAttributes fa = File.GetAttributes(source);
            FileAttributes fb = File.GetAttributes(destination);

            if ((fa & FileAttributes.Directory) == FileAttributes.Directory && (fb & FileAttributes.Directory) == FileAttributes.Directory)
            {
                if (Directory.Exists(source) && Directory.Exists(destination) == true)
                {
                    DirectoryInfo dir = new DirectoryInfo(source);
                    string destDirName = Path.Combine(destination, dir.Name);

                    if (!Directory.Exists(destDirName))
                        Directory.CreateDirectory(destDirName);

                    var files = dir.GetFiles();
                    foreach (var file in files)
                    {
                        string tempPath = Path.Combine(destDirName, file.Name);
                        file.CopyTo(tempPath, true);
                    }

                    var dirs = dir.GetDirectories();
                    foreach (var subdir in dirs)
                    {
                        if (!FileOps.CopyPath(subdir.FullName, destDirName))
                            return false;
                    }

                    return true;
                }
                else
                    return false;
            }
            else // File
            {
                string fileName = Path.GetFileName(source);
                string dest = Path.Combine(destination, fileName);
                File.Copy(source, dest, true);

                return true;
            }
        }
        catch (Exception)
        {
            return false;
        }
    }
}
