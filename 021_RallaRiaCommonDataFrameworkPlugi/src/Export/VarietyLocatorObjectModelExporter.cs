/*
 * Writes an object model's variety locators under a "ProductLayers" subdirectory of the card path.
 * The card directory and the subdirectory are each created only if the file system reports them
 * missing. The locator collection and the subdirectory path are then handed to the variety locator
 * exporter, which does the actual writing.
 */
using System.IO;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export
{
    public class VarietyLocatorObjectModelExporter : IVarietyLocatorObjectModelExporter
    {
        private readonly IFileSystem _fileSystem;
        private readonly IVarietyLocatorExporter _varietyLocatorExporter;

        public VarietyLocatorObjectModelExporter()
            : this(new FileSystem(), new VarietyLocatorExporter()) { }

        public VarietyLocatorObjectModelExporter(IFileSystem fileSystem, IVarietyLocatorExporter varietyLocatorExporter)
        {
            _fileSystem = fileSystem;
            _varietyLocatorExporter = varietyLocatorExporter;
        }

        public void Export(IObjectModel objectModel, string cardPath)
        {
            // A null model, setup model or locator collection, or an empty collection, returns
            // before any directory is touched, so no empty ProductLayers folder is created.
            if (objectModel?.SetupModel?.VarietyLocator == null || 
                !objectModel.SetupModel.VarietyLocator.Any())
            {
                return;
            }

            if (!_fileSystem.DirectoryExists(cardPath))
            {
                _fileSystem.CreateDirectory(cardPath);
            }

            // For example, a card path of "C:\Card" gives "C:\Card\ProductLayers".
            var productLayersDirectory = Path.Combine(cardPath, "ProductLayers");
            if (!_fileSystem.DirectoryExists(productLayersDirectory))
            {
                _fileSystem.CreateDirectory(productLayersDirectory);
            }

            var varietyLocators = objectModel.SetupModel.VarietyLocator;
            _varietyLocatorExporter.Export(varietyLocators, productLayersDirectory);
        }
    }
}
