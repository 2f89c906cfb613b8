/*
 * Card plugin that imports and exports card data through injected mappers and exposes raw card
 * contents for browsing. Import and Export first ask the license manager about the plugin name
 * taken from the assembly title and throw LicenseRequiredException when it is not supported, while
 * SupportsDatacard returns false instead. Export writes variety locators and then setup data to
 * the same card path. Raw browsing runs the converter on a thread pool task.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import;
using RallaRia.CommonDataFramework.ObjectModel;
using RallaRia.CommonDataFramework.ObjectModel.Licensing;
using RallaRia.CommonDataFramework.ObjectModel.Utilities.Raw;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin
{
    public class Plugin : IPlugin, IRawPlugin
    {
        public Plugin() :
            this(new FileSystem(),
            new VarietyLocatorObjectModelExporter(), new DataModelImporter(), new Raw.RawDataConverter(), new SetupModelExporter())
        {
        }

        public Plugin(IFileSystem fileSystem, IVarietyLocatorObjectModelExporter varietyLocatorObjectModelExporter, IDataModelImporter dataModelImporter, Raw.IRawDataConverter rawDataConverter, ISetupModelExporter setupModelExporter)
        {
            _fileSystem = fileSystem;
            _varietyLocatorObjectModelExporter = varietyLocatorObjectModelExporter;
            _dataModelImporter = dataModelImporter;
            _rawDataConverter = rawDataConverter;
            _setupModelExporter = setupModelExporter;
            // The license manager is captured once here, and every license check in this class
            // uses this instance.
            _licenseManager = LicenseManager.Instance;
        }

        public IDataModel Import(string cardPath,ImportSettings importSettings = null)
        {
            var pluginName = GetPluginName();
            if (!_licenseManager.IsPluginSupported(pluginName))
            {
                throw new LicenseRequiredException(pluginName);
            }

            return _dataModelImporter.Import(cardPath,importSettings);
        }

        public void Export(IObjectModel objectModel, string cardPath)
        {
            var pluginName = GetPluginName();
            if (!_licenseManager.IsPluginSupported(pluginName))
            {
                throw new LicenseRequiredException(pluginName);
            }

            _varietyLocatorObjectModelExporter.Export(objectModel, cardPath);
            _setupModelExporter.Export(objectModel, cardPath);
        }

        public bool SupportsDatacard(string cardPath)
        {
            // A null or empty path is rejected before any license or file system access.
            if (string.IsNullOrEmpty(cardPath))
            {
                return false;
            }

            if (!_licenseManager.IsPluginSupported(GetPluginName()))
            {
                return false;
            }
            var directories = _fileSystem.GetDirectories(cardPath, "JD-Data");
            // Because && binds tighter than ||, the card is accepted when the first JD-Data
            // directory has a log subdirectory or when a Gen4 directory exists; a card with only
            // Gen4 returns true, one with JD-Data but no log and no Gen4 returns false.
            return directories.Any() 
                && _fileSystem.GetDirectories(directories.FirstOrDefault(), "log").Any()
                || _fileSystem.GetDirectories(cardPath, "Gen4").Any();
        }

        /// <summary>
        /// This fixed name is not what the license checks use; they use the assembly title from
        /// GetPluginName.
        /// </summary>
        public string PluginName
        {
            get { return "GS4_4600Plugin"; }
        }

        public string PluginVersion
        {
            get
            {
                // Reads the product version from the assembly file's version resource rather than
                // the assembly version.
                var versionInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(typeof(Plugin).Assembly.Location);
                return versionInfo.ProductVersion;
            }
        }

        private string GetPluginName()
        {
            return typeof(Plugin).Assembly.GetCustomAttribute<AssemblyTitleAttribute>().Title;
        }

        public Task<List<CardModelItem>> GetCardModelItems(string cardPath)
        {
            // Task.Run moves the conversion off the caller's thread; exceptions from the converter
            // surface when the task is awaited.
            return Task<List<CardModelItem>>.Run(() => _rawDataConverter.GetCardModelItems(cardPath));
        }

        public Task<object> GetDetails(CardModelItem cardModelItem)
        {
            return Task.Run(() => _rawDataConverter.GetDetails(cardModelItem));
        }

        public bool SupportsBinaryData(byte[] binaryData)
        {
            // Binary input is never claimed, so callers have no reason to reach the byte-array
            // Import overload, which throws NotSupportedException.
            return false;
        }

        public IDataModel Import(byte[] binaryData, ImportSettings importSettings = null)
        {
            throw new NotSupportedException();
        }

        private readonly IFileSystem _fileSystem;
        private readonly IVarietyLocatorObjectModelExporter _varietyLocatorObjectModelExporter;
        private readonly IDataModelImporter _dataModelImporter;
        private readonly Raw.IRawDataConverter _rawDataConverter;
        private readonly ISetupModelExporter _setupModelExporter;
        private readonly LicenseManager _licenseManager;
    }
}
