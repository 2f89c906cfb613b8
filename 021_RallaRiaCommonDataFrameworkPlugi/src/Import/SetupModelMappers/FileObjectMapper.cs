/*
 * Turns Gen4 file references into either deserialized JSON content or plain common-model
 * FileObject records. The generic Map resolves a reference against the setup folder and hands the
 * resulting path to the JSON reader. The list and single Map overloads only copy Path and
 * FilenameWithExtension. GetPath throws for references whose full path lands outside the setup
 * folder.
 */
using System;
using System.IO;
using System.Linq;
using ComModel = RallaRia.CommonDataFramework.ObjectModel.Setup;
using GenModel = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Utilities;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public class FileObjectMapper : IFileObjectMapper
    {
        private readonly IJsonReader _jsonReader;

        public FileObjectMapper() : this(new JsonReader()) { }

        public FileObjectMapper(IJsonReader jsonReader)
        {
            _jsonReader = jsonReader;
        }

        public T Map<T>(GenModel.FileObject fileObject, string setupPath)
        {
            // A null reference returns default(T), which is null for reference types, without
            // calling the reader.
            if (fileObject == null)
                return default(T);

            var path = GetPath(fileObject, setupPath);
            return _jsonReader.Deserialize<T>(path);
        }

        public System.Collections.Generic.List<ComModel.FileObject> Map(System.Collections.Generic.List<GenModel.FileObject> fileObjects)
        {
            if(fileObjects == null)
                return new System.Collections.Generic.List<ComModel.FileObject>();
            return fileObjects.Where(x => x != null).Select(Map).ToList();
        }

        public ComModel.FileObject Map(GenModel.FileObject fileObject)
        {
            if (fileObject == null)
                return null;
            return new ComModel.FileObject
            {
                Path = fileObject.Path,
                FilenameWithExtension = fileObject.FilenameWithExtension
            };
        }

        private string GetPath(GenModel.FileObject fileObject, string setupPath)
        {
            // On Windows, Path "./maps/" becomes "maps\", is joined with file "a.json" to give
            // "maps\a.json", and with setup path "data" the combined result is "data\maps\a.json".
            var formattedPath = fileObject.Path.Replace("./", "").Replace("/", Path.DirectorySeparatorChar.ToString());
            var fullPath = Path.Combine(formattedPath, fileObject.FilenameWithExtension);
            var combinedPath = Path.Combine(setupPath, fullPath);

            // An empty setup path is treated as the current directory. The trailing separator
            // keeps a sibling folder such as "data2" from passing the prefix test for "data".
            var basePath = Path.GetFullPath(setupPath.Length == 0 ? "." : setupPath);
            var separator = Path.DirectorySeparatorChar.ToString();
            if (!basePath.EndsWith(separator))
                basePath += separator;

            var resolvedPath = Path.GetFullPath(combinedPath);
            // The prefix test ignores case, and on failure the exception names the relative
            // reference. The value returned is the combined path, not the resolved one, so it
            // stays relative when setupPath is relative.
            if (!resolvedPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
                throw new InvalidDataException("File reference points outside the setup folder: " + fullPath);

            return combinedPath;
        }
    }
}
