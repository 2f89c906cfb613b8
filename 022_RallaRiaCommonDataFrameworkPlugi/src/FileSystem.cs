/*
 * Wraps System.IO file, directory and path calls behind IFileSystem, with one shared instance
 * exposed through Current. Most members first turn their path arguments into absolute paths
 * through CleanFilePath or CleanDirectoryPath. Those helpers resolve relative paths against the
 * process's current directory, so a call to SetCurrentDirectory changes where later relative paths
 * point. CopyDirectory and RemoveFileAttributes walk directory trees by recursion. CopyDirectory
 * is built from this class's own DirectoryExists, CreateDirectory, GetDirectories, GetFiles and
 * CopyFile, so it goes through the same path cleaning.
 */
using System;
using System.IO;
using System.Text;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Core
{
    public class FileSystem : IFileSystem
    {
        /// <summary>
        /// Process-wide instance used by callers such as FileUtil; the setter is private, so only
        /// this class assigns it.
        /// </summary>
        public static IFileSystem Current { get; private set; }

        /// <summary>
        /// Runs once, before the first access to Current, so outside code always reads an assigned
        /// instance.
        /// </summary>
        static FileSystem()
        {
            Current = new FileSystem();
        }

        public void SetCurrentDirectory(string path)
        {
            // The path is made absolute before the change; null or empty input passes through
            // unchanged, so Directory.SetCurrentDirectory rejects it with an exception.
            path = CleanDirectoryPath(path);
            Directory.SetCurrentDirectory(path);
        }

        public long GetFileSize(string path)
        {
            // The path is used as given; FileInfo resolves it itself, and Length throws
            // FileNotFoundException when the file is missing.
            return new FileInfo(path).Length;
        }

        public bool FileExists(string path)
        {
            path = CleanFilePath(path);
            // File.Exists returns false rather than throwing for a missing file or for null or
            // empty input.
            return File.Exists(path);
        }

        public byte[] ReadAllBytes(string path)
        {
            path = CleanFilePath(path);
            return File.ReadAllBytes(path);
        }

        public void WriteAllBytes(string path, byte[] bytes)
        {
            path = CleanFilePath(path);
            File.WriteAllBytes(path, bytes);
        }

        public string[] ReadAllLines(string filePath)
        {
            filePath = CleanFilePath(filePath);
            return File.ReadAllLines(filePath);
        }

        public void WriteAllLines(string filePath, string[] data)
        {
            filePath = CleanFilePath(filePath);
            File.WriteAllLines(filePath, data);
        }
        
        public FileStream OpenRead(string path)
        {
            path = CleanFilePath(path);
            // The returned read-only stream belongs to the caller, who must dispose it to release
            // the file.
            return File.OpenRead(path);
        }

        public void DeleteFile(string path)
        {
            path = CleanFilePath(path);
            File.Delete(path);
        }

        public void CopyFile(string sourceFilename, string destinationFilename, bool overwrite)
        {
            sourceFilename = CleanFilePath(sourceFilename);
            destinationFilename = CleanFilePath(destinationFilename);
            // When overwrite is false, an existing destination makes File.Copy throw; the
            // two-argument overload below behaves the same way.
            File.Copy(sourceFilename, destinationFilename, overwrite);
        }

        public void CopyFile(string sourceFilename, string destinationFilename)
        {
            sourceFilename = CleanFilePath(sourceFilename);
            destinationFilename = CleanFilePath(destinationFilename);
            File.Copy(sourceFilename, destinationFilename);
        }

        /// <summary>
        /// Copies the contents of sourceDirectory into destinationDirectory and creates the
        /// destination if it is missing. With recursive true the whole tree is copied. With false,
        /// only the top-level files are copied and each immediate subdirectory is recreated empty.
        /// For example, a non-recursive copy of A, holding f.txt and B\g.txt, into C gives C\f.txt
        /// and an empty C\B.
        /// </summary>
        public void CopyDirectory(string sourceDirectory, string destinationDirectory, bool recursive)
        {
            sourceDirectory = CleanDirectoryPath(sourceDirectory);
            destinationDirectory = CleanDirectoryPath(destinationDirectory);

            // A missing source is reported as FileNotFoundException, not
            // DirectoryNotFoundException.
            if (DirectoryExists(sourceDirectory) == false)
            {
                throw new FileNotFoundException();
            }

            if (DirectoryExists(destinationDirectory) == false)
            {
                CreateDirectory(destinationDirectory);
            }

            foreach (var subDirectoryPath in GetDirectories(sourceDirectory))
            {
                // Path.GetFileName returns the last segment of a directory path, so A\B becomes B
                // inside the destination.
                var destSubDirectoryPath = Path.Combine(destinationDirectory, Path.GetFileName(subDirectoryPath));

                if (recursive)
                {
                    // The recursive call cleans both paths again and creates the destination
                    // subdirectory itself.
                    CopyDirectory(subDirectoryPath, destSubDirectoryPath, true);
                }
                else
                {
                    CreateDirectory(destSubDirectoryPath);
                }
            }

            foreach (var sourceFilePath in GetFiles(sourceDirectory))
            {
                // This overload cannot overwrite, so a file that already exists in the destination
                // makes the copy throw partway through. Files copied before that point stay in
                // place.
                CopyFile(sourceFilePath, Path.Combine(destinationDirectory, Path.GetFileName(sourceFilePath)));
            }
        }

        public string GetCurrentDirectory()
        {
            return Directory.GetCurrentDirectory();
        }

        public FileAttributes GetFileAttributes(string path)
        {
            path = CleanFilePath(path);
            return File.GetAttributes(path);
        }

        public void SetFileAttributes(string path, FileAttributes fileAttributes)
        {
            path = CleanFilePath(path);
            File.SetAttributes(path, fileAttributes);
        }

        /// <summary>
        /// Clears the given attribute bits from path and from every subdirectory and file beneath
        /// it, by AND-ing with the complement. For example, removing ReadOnly from ReadOnly|Archive
        /// leaves Archive. The path is treated as a directory and is not cleaned.
        /// </summary>
        public void RemoveFileAttributes(string path, FileAttributes fileAttributes)
        {
            var info = new DirectoryInfo(path);
            info.Attributes &= ~fileAttributes;

            // Subdirectories are handled depth first, before the files at the current level.
            foreach (var subdir in info.GetDirectories())
            {
                RemoveFileAttributes(subdir.FullName, fileAttributes);
            }

            foreach (var file in info.GetFiles())
            {
                file.Attributes &= ~fileAttributes;
            }
        }

        public FileStream Open(string path, FileMode mode, FileAccess access, FileShare share)
        {
            path = CleanFilePath(path);
            return File.Open(path, mode, access, share);
        }

        public FileStream Open(string path, FileMode mode)
        {
            path = CleanFilePath(path);
            // Without access arguments, File.Open opens the file for reading and writing with no
            // sharing; FileMode.Append is the exception and opens it write-only.
            return File.Open(path, mode);
        }

        public void WriteAllText(string path, string contents, Encoding encoding)
        {
            path = CleanFilePath(path);
            File.WriteAllText(path, contents, encoding);
        }

        public void WriteAllText(string path, string contents)
        {
            path = CleanFilePath(path);
            // With no encoding given, the text is written as UTF-8 without a byte order mark,
            // replacing any existing contents.
            File.WriteAllText(path, contents);
        }

        public string ReadAllText(string path, Encoding encoding)
        {
            path = CleanFilePath(path);
            return File.ReadAllText(path, encoding);
        }

        public void MoveFile(string sourceFileName, string destFileName)
        {
            sourceFileName = CleanFilePath(sourceFileName);
            destFileName = CleanFilePath(destFileName);
            // File.Move throws if a file already exists at destFileName.
            File.Move(sourceFileName, destFileName);
        }

        public FileStream CreateFile(string path)
        {
            path = CleanFilePath(path);
            // File.Create truncates an existing file; the returned read/write stream belongs to
            // the caller.
            return File.Create(path);
        }

        public bool DirectoryExists(string path)
        {
            path = CleanDirectoryPath(path);
            return Directory.Exists(path);
        }

        public void DeleteDirectory(string path)
        {
            path = CleanDirectoryPath(path);
            // Without the recursive flag, Directory.Delete throws IOException if the directory is
            // not empty.
            Directory.Delete(path);
        }

        public void DeleteDirectory(string path, bool recursive)
        {
            path = CleanDirectoryPath(path);
            Directory.Delete(path, recursive);
        }

        public void DeleteDirectoryRecursively(string path)
        {
            path = CleanDirectoryPath(path);
            Directory.Delete(path, true);
        }

        public DirectoryInfo CreateDirectory(string path)
        {
            path = CleanDirectoryPath(path);
            return Directory.CreateDirectory(path);
        }

        public string[] GetFiles(string path)
        {
            path = CleanDirectoryPath(path);
            return Directory.GetFiles(path);
        }

        public string[] GetFiles(string path, string searchPattern)
        {
            path = CleanDirectoryPath(path);
            return Directory.GetFiles(path, searchPattern);
        }

        public string[] GetFilesWithSearchOptions(string path, string searchPattern, SearchOption searchOption)
        {
            path = CleanDirectoryPath(path);
            return Directory.GetFiles(path, searchPattern, searchOption);
        }

        /// <summary>
        /// "*.*" with AllDirectories lists every file in the whole tree, including files without an
        /// extension.
        /// </summary>
        public string[] GetFilesFromAllDirectories(string path)
        {
            path = CleanDirectoryPath(path);
            return Directory.GetFiles(path, "*.*", SearchOption.AllDirectories);
        }

        public string[] GetDirectories(string path)
        {
            path = CleanDirectoryPath(path);
            return Directory.GetDirectories(path);
        }

        public string[] GetDirectories(string path, string searchPattern)
        {
            path = CleanDirectoryPath(path);
            return Directory.GetDirectories(path, searchPattern);
        }

        public string[] GetDirectories(string path, string searchPattern, SearchOption searchOption)
        {
            path = CleanDirectoryPath(path);
            return Directory.GetDirectories(path, searchPattern, searchOption);
        }

        public string[] GetFileSystemEntries(string path)
        {
            path = CleanDirectoryPath(path);
            return Directory.GetFileSystemEntries(path);
        }

        public void Move(string sourceDirName, string destDirName)
        {
            sourceDirName = CleanDirectoryPath(sourceDirName);
            destDirName = CleanDirectoryPath(destDirName);
            // Directory.Move requires that nothing exists yet at destDirName.
            Directory.Move(sourceDirName, destDirName);
        }

        public string GetFileNameWithoutExtension(string path)
        {
            path = CleanFilePath(path);
            return Path.GetFileNameWithoutExtension(path);
        }

        public string GetFileName(string path)
        {
            path = CleanFilePath(path);
            return Path.GetFileName(path);
        }

        public string GetDirectoryName(string path)
        {
            // After cleaning, the result is the full path of the parent; from C:\w, "sub\x" gives
            // "C:\w\sub".
            path = CleanDirectoryPath(path);
            return Path.GetDirectoryName(path);
        }

        public string GetExtension(string path)
        {
            path = CleanFilePath(path);
            return Path.GetExtension(path);
        }

        public string RenameFileExtension(string filePath, string newExtension)
        {
            filePath = CleanFilePath(filePath);
            // Path.ChangeExtension replaces the text after the last dot, so "data.txt" with "bak"
            // gives "data.bak"; a null extension removes the extension.
            var newFileName = Path.ChangeExtension(filePath, newExtension);
            // Ordinal comparison: when the name would not change, nothing is moved or deleted.
            if (string.Equals(newFileName, filePath, StringComparison.Ordinal))
                return newFileName;
            // A file that already has the new name is deleted first, so the renamed file takes its
            // place.
            if (File.Exists(newFileName))
                File.Delete(newFileName);
            File.Move(filePath, newFileName);
            File.Delete(filePath);
            return newFileName;
        }

        public string GetDirectoryNameFromDirectoryPath(string sourceDirectoryPath)
        {
            // The path is not cleaned; DirectoryInfo.Name gives the last segment, so "C:\a\b"
            // gives "b".
            var directoryInfo = new DirectoryInfo(sourceDirectoryPath);
            return directoryInfo.Name;
        }
        
        private string CleanDirectoryPath(string originalPath)
        {
            // Null or empty input comes back unchanged. Any other path becomes absolute through
            // DirectoryInfo.FullName, resolved against the current directory with "." and ".."
            // segments collapsed.
            if (String.IsNullOrEmpty(originalPath)) return originalPath;
            var info = new DirectoryInfo(originalPath);
            return info.FullName;
        }

        private string CleanFilePath(string originalPath)
        {
            // Same treatment as CleanDirectoryPath, but the full path comes from FileInfo.
            if (string.IsNullOrEmpty(originalPath)) return originalPath;
            var info = new FileInfo(originalPath);
            return info.FullName;
        }
    }
}
