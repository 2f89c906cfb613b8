/*
 * Turns setup file records into card-model file objects, and can also write a GeoJSON feature to
 * disk and return a file object pointing at it. The generic Map serializes the feature into a
 * "SpatialFiles" folder under the setup path, which GetFilePath creates when absent, and returns a
 * relative path. The other Map overloads copy path and file name across without touching disk.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Utilities;
using FileObject = RallaRia.CommonDataFramework.ObjectModel.Setup.FileObject;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public class FileObjectMapper : IFileObjectMapper
    {
        private readonly IFileSystem _fileSystem;
        private readonly IJsonReader _jsonReader;
        /// <summary>
        /// Folder name used both for the directory on disk and for the returned relative path
        /// "./SpatialFiles/".
        /// </summary>
        private string _spatialfileLocation = "SpatialFiles";

        public FileObjectMapper() : this(new FileSystem(), new JsonReader())
        {
        }

        /// <summary>
        /// The file system and JSON reader are injected so other implementations can be passed in.
        /// </summary>
        public FileObjectMapper(IFileSystem fileSystem, IJsonReader jsonReader)
        {
            _fileSystem = fileSystem;
            _jsonReader = jsonReader;
        }


        public CardModel.SetupModel.FileObject Map<T>(T geoJsonFeature, string setupPath, string fileName)
        {
            if (geoJsonFeature==null)
            {
                return null;
            }
            string filePath = GetFilePath(setupPath, fileName);
            // The feature is written before the file object is built, so an exception from
            // serialization means no object is returned.
            _jsonReader.Serialize(geoJsonFeature, filePath);
            return new CardModel.SetupModel.FileObject {FilenameWithExtension = fileName, Path = "./" + _spatialfileLocation + "/"};
        }

        public List<CardModel.SetupModel.FileObject> Map(List<FileObject> fileObjects)
        {
            if (fileObjects == null)
            {
                return new List<CardModel.SetupModel.FileObject>();
            }
            // Null input gives an empty list, and null elements are skipped, so the result can be
            // shorter than the input.
            return fileObjects.Where(x => x != null).Select(Map).ToList();
        }

        public CardModel.SetupModel.FileObject Map(FileObject file)
        {
            if (file==null)
            {
                return null;
            }
            return new CardModel.SetupModel.FileObject {Path = file.Path, FilenameWithExtension = file.FilenameWithExtension};
        }

        public CardModel.SetupModel.FileObject Map(string filePath, string fileName)
        {
            // For example, filePath "Maps" gives Path "./Maps/".
            return new CardModel.SetupModel.FileObject { Path = "./" + filePath+"/", FilenameWithExtension = fileName};
        }

        private string GetFilePath(string setupPath, string fileName)
        {
            string directory = Path.Combine(setupPath, _spatialfileLocation);
            if (!_fileSystem.DirectoryExists(directory))
            {
                _fileSystem.CreateDirectory(directory);
            }
            return Path.Combine(directory, fileName);
        }
    }
}
