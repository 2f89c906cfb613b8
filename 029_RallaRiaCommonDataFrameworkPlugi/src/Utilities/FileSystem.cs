/*
 * Wraps System.IO file, directory and path calls behind IFileSystem. The read methods resolve the
 * path through GetFileIgnoreCase, which lists the file's directory with the file name as search
 * pattern and uses the first hit. Writing, creating and the directory queries pass the path
 * straight to System.IO.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace RallaRia.CommonDataFramework.Plugins.ShapefileIO.Utilities
{
    public class FileSystem : IFileSystem
    {
        public FileStream GetFileStream(string filepath)
        {
            // FileShare.ReadWrite lets other handles read and write the file while this stream is
            // open; an unmatched path reaches FileStream as null and throws.
            return new FileStream(GetFileIgnoreCase(filepath), FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
        }

        public Stream Create(string filepath)
        {
            return File.Create(filepath);
        }

        public StreamReader GetFileStreamReaderByEncoding(string filepath, Encoding encoding)
        {
            return new StreamReader(GetFileIgnoreCase(filepath), encoding);
        }

        public byte[] ReadAllBytes(string filepath)
        {
            return File.ReadAllBytes(GetFileIgnoreCase(filepath));
        }

        public string ChangeExtension(string filePath, string extension)
        {
            return Path.ChangeExtension(filePath, extension);
        }

        public string[] GetFiles(string directory, string searchPattern)
        {
            return Directory.GetFiles(directory, searchPattern);
        }

        public string[] GetFiles(string directory, string searchPattern, SearchOption searchOption)
        {
            return Directory.GetFiles(directory, searchPattern, searchOption);
        }

        public IEnumerable<string> GetDirectories(string dataCardPath)
        {
            return Directory.GetDirectories(dataCardPath);
        }

        public string GetDirectoryName(string directoryName)
        {
            // Returns only the last path segment, e.g. /data/cards gives cards.
            var directoryInfo = new DirectoryInfo(directoryName);
            return directoryInfo.Name;
        }

        public string GetFileNameWithoutExtension(string filePath)
        {
            return Path.GetFileNameWithoutExtension(filePath);
        }

        public string ReadAllText(string filePath)
        {
            var filepath = GetFileIgnoreCase(filePath);
            // Returns null when no file matches instead of throwing.
            if (string.IsNullOrEmpty(filepath))
            {
                return null;
            }
            return File.ReadAllText(filepath);
        }

        public void CreateDirectory(string path)
        {
            Directory.CreateDirectory(path);
        }

        public void WriteAllBytes(string path, byte[] bytes)
        {
            File.WriteAllBytes(path, bytes);
        }

        public string GetValidDirectoryName(string directoryName)
        {
            // Replaces every colon, asterisk, question mark, angle bracket, slash, backslash, pipe
            // and double quote with a hyphen, e.g. a:b?c becomes a-b-c.
            var regexSearch = new Regex("[:*?<>/\\|\"\\\\]");
            return regexSearch.Replace(directoryName, "-");
        }

        public bool FileExists(string filePath)
        {
            // True when the directory listing has a match; the directory itself must exist, since
            // Directory.GetFiles throws for a missing one.
            return !string.IsNullOrEmpty(GetFileIgnoreCase(filePath));
        }

        public bool DirectoryExists(string directory)
        {
            return Directory.Exists(directory);
        }

        public void WriteText(string filePath, string text)
        {
            File.WriteAllText(filePath, text);
        }

        public string GetFileName(string filePath)
        {
            return Path.GetFileName(filePath);
        }

        private string GetFileIgnoreCase(string filePath)
        {
            string directory = Path.GetDirectoryName(filePath);
            string fileName = Path.GetFileName(filePath);
            // The file name acts as a search pattern, so wildcard characters in it can match other
            // files; several matches return the first listed, none returns null.
            return GetFiles(directory, fileName).FirstOrDefault();
        }
    }
}
