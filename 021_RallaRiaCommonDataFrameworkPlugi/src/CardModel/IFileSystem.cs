/*
 * Declares file and directory operations as an interface, so any implementation can stand behind
 * the calls. GetFiles takes the System.IO SearchOption to choose between the top directory and
 * recursion. The stream members return concrete FileStream objects.
 */
using System.IO;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel
{
    public interface IFileSystem
    {
        void CreateDirectory(string path);

        bool DirectoryExists(string path);

        string GetDirectoryName(string path);

        bool FileExists(string path);

        string ReadAllText(string path);

        void WriteAllText(string path, string text);

        string[] GetDirectories(string path);

        string[] GetDirectories(string path, string searchPattern);

        void DeleteFile(string path);

        string GetDirectory(string filePath);

        string[] GetFiles(string directoryPath, string searchPattern, SearchOption searchOption);

        void DeleteDirectory(string directoryPath);

        /// <summary>
        /// Implementations must hand back a real FileStream, so an in-memory stream cannot be
        /// returned here.
        /// </summary>
        FileStream OpenRead(string path);

        FileStream OpenWrite(string path);
    }
}
