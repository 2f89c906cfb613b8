using System.IO;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel
{
    /// <summary>
    /// The card's file system: System.IO on the local disk.
    /// </summary>
    public class FileSystem : IFileSystem
    {
        public void CreateDirectory(string path) => Directory.CreateDirectory(path);

        public bool DirectoryExists(string path) => Directory.Exists(path);

        /// <summary>
        /// Trailing separators are trimmed first, so a path ending in a separator still yields its
        /// last folder name rather than an empty string.
        /// </summary>
        public string GetDirectoryName(string path) => Path.GetFileName(path.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar));

        public bool FileExists(string path) => File.Exists(path);

        public string ReadAllText(string path) => File.ReadAllText(path);

        public void WriteAllText(string path, string text) => File.WriteAllText(path, text);

        /// <summary>
        /// A missing directory gives an empty array instead of an exception, and the same holds for
        /// GetFiles.
        /// </summary>
        public string[] GetDirectories(string path) => Directory.Exists(path) ? Directory.GetDirectories(path) : new string[0];

        public string[] GetDirectories(string path, string searchPattern) => Directory.Exists(path) ? Directory.GetDirectories(path, searchPattern) : new string[0];

        public void DeleteFile(string path) => File.Delete(path);

        /// <summary>
        /// Returns the parent path, unlike GetDirectoryName, which returns the last name in the
        /// path.
        /// </summary>
        public string GetDirectory(string filePath) => Path.GetDirectoryName(filePath);

        public string[] GetFiles(string directoryPath, string searchPattern, SearchOption searchOption) =>
            Directory.Exists(directoryPath) ? Directory.GetFiles(directoryPath, searchPattern, searchOption) : new string[0];

        /// <summary>
        /// The delete is recursive and removes the directory's contents too.
        /// </summary>
        public void DeleteDirectory(string directoryPath) => Directory.Delete(directoryPath, true);

        public FileStream OpenRead(string path) => File.OpenRead(path);

        /// <summary>
        /// FileMode.Create truncates an existing file, so no bytes of an older, longer file remain
        /// after the new data.
        /// </summary>
        public FileStream OpenWrite(string path) => File.Open(path, FileMode.Create, FileAccess.Write);
    }
}
