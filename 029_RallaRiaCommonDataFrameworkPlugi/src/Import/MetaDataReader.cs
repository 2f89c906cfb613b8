/*
 * Finds a metadata file that sits beside a shapefile and returns its text, or null when there is
 * none. Read first checks that the shapefile itself exists, then tries each supported ending
 * through ReadMetaDataFileContent. That helper detects the file's encoding and then reads the
 * whole file with it. All file access goes through the injected file system and encoding detector.
 */
using System.IO;
using System.Linq;
using System.Text;
using RallaRia.CommonDataFramework.Plugins.ShapefileIO.Constants;
using RallaRia.CommonDataFramework.Plugins.ShapefileIO.Utilities;

namespace RallaRia.CommonDataFramework.Plugins.ShapefileIO.Import
{
    public class MetaDataReader : IMetaDataReader
    {
        private IFileSystem _fileSystem;
        private IEncodingDetector _encodingDetector;

        public MetaDataReader()
            : this(new FileSystem(), new EncodingDetector())
        {
        }

        /// <summary>
        /// Dependencies are stored without a null check, so a null only fails later, when Read uses
        /// it.
        /// </summary>
        public MetaDataReader(IFileSystem fileSystem, IEncodingDetector encodingDetector)
        {
            _fileSystem = fileSystem;
            _encodingDetector = encodingDetector;
        }

        public string Read(string shapeFileName)
        {
            var shapeDirectory = Path.GetDirectoryName(shapeFileName);
            var shapeFile = Path.GetFileName(shapeFileName);
            // The shapefile name is used as the search pattern in its own directory; with no
            // match, no metadata file is looked for and the result is null.
            if (!_fileSystem.GetFiles(shapeDirectory, shapeFile).Any())
            {
                return null;
            }

            // The Welvelia ending wins. The Txt file is read only when no Welvelia file exists. An
            // empty Welvelia file yields "" rather than null, so Txt is not tried.
            var metaDataContent = ReadMetaDataFileContent(shapeFileName,
                SupportedMetadataFileNameEndings.Welvelia);

            if (metaDataContent == null)
            {
                metaDataContent = ReadMetaDataFileContent(shapeFileName,
                    SupportedMetadataFileNameEndings.Txt);
            }

            return metaDataContent;
        }

        private string ReadMetaDataFileContent(string shapefileName, string ending)
        {
            var metaDataDirectory = Path.GetDirectoryName(shapefileName);
            // The shapefile's extension is replaced by the ending, e.g. "data\roads.shp" becomes
            // "roads" plus the ending, searched in "data".
            var metaDataFile = Path.GetFileNameWithoutExtension(shapefileName) +
                               ending;
            string content = null;

            var files = _fileSystem.GetFiles(metaDataDirectory, metaDataFile);
            if (files.Any())
            {
                var encodingName = Encoding.UTF8.BodyName;
                // When several files match, only the first one returned is read.
                var filePath = files.First();
                // This stream is used only for encoding detection and is disposed before the
                // reader opens the file again, so reading starts at the beginning whatever the
                // detector consumed.
                using (var stream = _fileSystem.GetFileStream(filePath))
                {
                    encodingName = _encodingDetector.GetFileEncoding(stream);
                }

                // Encoding.GetEncoding throws if the detector returns a name it does not
                // recognize.
                using (var sr = _fileSystem.GetFileStreamReaderByEncoding(filePath, Encoding.GetEncoding(encodingName)))
                {
                    content = sr.ReadToEnd();
                }
            }

            return content;
        }
    }
}
