/*
 * Wraps file and directory work behind one interface: opening streams, reading and writing text or
 * bytes, searching for files and directories, checking whether they exist, and building or
 * splitting paths. The stream methods hand the caller a stream to use.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace RallaRia.CommonDataFramework.Plugins.ShapefileIO.Utilities
{
    public interface IFileSystem
    {
        FileStream GetFileStream(string filepath);
        /// <summary>
        /// Returns a general Stream for a new file, while GetFileStream returns a FileStream for an
        /// existing path.
        /// </summary>
        Stream Create(string filepath);
        StreamReader GetFileStreamReaderByEncoding(string filepath, Encoding encoding);
        byte[] ReadAllBytes(string filepath);
        string ChangeExtension(string filePath, string extension);
        string[] GetFiles(string directory, string searchPattern);
        /// <summary>
        /// This overload also takes a SearchOption, which chooses between searching the top
        /// directory only and searching all subdirectories.
        /// </summary>
        string[] GetFiles(string directory, string searchPattern, SearchOption searchOption);
        IEnumerable<string> GetDirectories(string dataCardPath);
        string GetDirectoryName(string directoryName);
        bool FileExists(string filePath);
        bool DirectoryExists(string directory);
        string GetFileNameWithoutExtension(string filePath);
        string ReadAllText(string filePath);
        void CreateDirectory(string path);
        void WriteText(string filePath, string text);
        void WriteAllBytes(string path, byte[] bytes);
        string GetValidDirectoryName(string directoryName);
        string GetFileName(string filePath);
    }
}
