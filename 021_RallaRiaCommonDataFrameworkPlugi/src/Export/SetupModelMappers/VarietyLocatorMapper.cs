/*
 * Exports object-model variety locators to protobuf messages. One ProductLayers folder is created
 * beside the geb4 path before any locator is written. For each non-null locator, the spatial
 * mapper fills the base fields, the exporter writes the geometry file into that folder, and the
 * message then references that file along with crop season, field guid, crop id and name. A null
 * or empty list returns an empty list and creates no directories.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup.Extensions;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public class VarietyLocatorMapper : IVarietyLocatorMapper
    {
        public VarietyLocatorMapper() : this(new FileSystem(), new SpatialItemMapper(), new VarietyLocatorExporter(), new FileObjectMapper())
        {
        }

        public VarietyLocatorMapper(IFileSystem fileSystem, ISpatialItemMapper spatialItemMapper, IVarietyLocatorExporter varietyLocatorExporter, IFileObjectMapper fileObjectMapper)
        {
            _fileSystem = fileSystem;
            _spatialItemMapper = spatialItemMapper;
            _varietyLocatorExporter = varietyLocatorExporter;
            _fileObjectMapper = fileObjectMapper;
        }
        public List<VarietyLocator> Map(List<RallaRia.CommonDataFramework.ObjectModel.Setup.VarietyLocator> comVarietyLocators, string geb4Path)
        {
            // Returning here keeps empty input from creating any folders.
            if (comVarietyLocators.IsNullOrEmpty())
            {
                return new List<VarietyLocator>();
            }

            // Created once per call and shared by every locator, so the exporter always writes
            // into an existing directory.
            var varietyLocatorFolder = CreateVarietyLocatorFolder(geb4Path);

            return comVarietyLocators?
                .Where(x => x != null)
                .Select(v => Map(v, varietyLocatorFolder))
                .Where(y => y != null)
                .ToList() ?? new List<VarietyLocator>();
        }

        private string CreateVarietyLocatorFolder(string geb4Path)
        {
            // Appending a parent step resolves one level up when the path is used, e.g.
            // C:\out\job\task plus ..\ lands in C:\out\job\.
            var parent = Path.Combine(geb4Path, $"..{Path.DirectorySeparatorChar}");

            if (!_fileSystem.DirectoryExists(parent))
            {
                _fileSystem.CreateDirectory(parent);
            }

            // The same ProductLayers name is passed to the file object mapper below, so the folder
            // and the geometry reference stay in step.
            var vlPath = Path.Combine(parent, ProductLayers);
            if (!_fileSystem.DirectoryExists(vlPath))
            {
                _fileSystem.CreateDirectory(vlPath);
            }

            return vlPath;
        }

        private VarietyLocator Map(RallaRia.CommonDataFramework.ObjectModel.Setup.VarietyLocator comVarietyLocator, string vlPath)
        {
            var vl = _spatialItemMapper.Map<VarietyLocator>(comVarietyLocator);
            // Writes the locator's geometry into vlPath and returns the file name that the
            // Geometry reference is built from.
            var fileName = _varietyLocatorExporter.ExportSingle(comVarietyLocator, vlPath);
            vl.Geometry = _fileObjectMapper.Map(ProductLayers, fileName);
            vl.CropSeason = comVarietyLocator.CropSeason;
            // Left null when the locator is not tagged to an entity.
            vl.Field = comVarietyLocator.TaggedEntity?.StringGuid;
            vl.CropId = GetCropId(comVarietyLocator);
            // Falls back to the guid string when the name is null or empty.
            vl.Name = string.IsNullOrEmpty(comVarietyLocator.Name) ? comVarietyLocator.StringGuid : comVarietyLocator.Name;
            return vl;
        }

        private static int GetCropId(RallaRia.CommonDataFramework.ObjectModel.Setup.VarietyLocator comVarietyLocator)
        {
            var firstOrDefault = comVarietyLocator.Varieties?.FirstOrDefault();
            long? cropId = firstOrDefault?.Variety?.Crop?.Id;
            // Any missing link gives 0; the int cast keeps only the low 32 bits of ids outside int
            // range.
            return cropId.HasValue ? (int)cropId.Value : 0;
        }

        private readonly IFileSystem _fileSystem;
        private readonly ISpatialItemMapper _spatialItemMapper;
        private readonly IVarietyLocatorExporter _varietyLocatorExporter;
        private readonly IFileObjectMapper _fileObjectMapper;
        private const string ProductLayers = "ProductLayers";
    }
}
