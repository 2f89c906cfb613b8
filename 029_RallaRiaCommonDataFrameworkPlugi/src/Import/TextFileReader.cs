/*
 * Reads a whole text file through the file system abstraction and returns null, rather than
 * throwing, when the file does not exist, so callers must handle a null result.
 */
using RallaRia.CommonDataFramework.Plugins.ShapefileIO.Utilities;

namespace RallaRia.CommonDataFramework.Plugins.ShapefileIO.Import
{
    public class TextFileReader : ITextFileReader
    {
        private readonly IFileSystem _fileSystem;

        public TextFileReader() : this(new FileSystem()) { }

        public TextFileReader(IFileSystem fileSystem)
        {
            _fileSystem = fileSystem;
        }

        public string Read(string path)
        {
            if (_fileSystem.FileExists(path))
            {
                return _fileSystem.ReadAllText(path);
            }

            return null;
        }
    }
}
