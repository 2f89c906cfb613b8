/*
 * Reads and writes card data for the plugin through profile model importers and exporters that
 * work on a per-card model factory. Import and Export first check the shared LicenseManager
 * against the assembly title and throw LicenseRequiredException when it is not licensed.
 * SupportsDatacard makes the same check but returns false instead of throwing. Each call builds a
 * fresh model factory from the card path with the Current_Command_Center display info. Export also
 * passes the mapper factory to the exporter. Binary input is never supported.
 */
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;
using RallaRia.CommonDataFramework.Plugins.RCDMapper;
using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using RallaRia.CommonDataFramework.Plugins.RCD.Core;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Factories;
using RallaRia.CommonDataFramework.ObjectModel;
using RallaRia.CommonDataFramework.ObjectModel.Licensing;
using RallaRia.CommonDataFramework.Plugins.RCD.Models;

namespace RallaRia.CommonDataFramework.Plugins.RCD.GS2_CommandCenterPlugin
{
    public class Plugin : IPlugin
    {
        private readonly IRcdModelFactoryInstantiator _factoryInstantiator;
        private readonly IProfileModelImporter _modelImporter;
        private readonly IProfileModelExporter _modelExporter;
        private readonly IFileSystem _fileSystem;
        private readonly IMapperFactory _mapperFactory;
        private readonly LicenseManager _licenseManager;
        
        /// <summary>
        /// Reads LicenseManager.Instance.ApplicationId when the plugin is constructed, so the
        /// factory instantiator receives whatever id is set at that moment.
        /// </summary>
        public Plugin() : this(new RcdModelFactoryInstantiator(LicenseManager.Instance.ApplicationId),
            new GS2_1800MapperFactory(), new ProfileModelImporter(), new ProfileModelExporter(DisplayInfo.Current_Command_Center), new FileSystem())
        {
        }

        public Plugin(IRcdModelFactoryInstantiator factoryInstantiator, IMapperFactory mapperFactory,
            IProfileModelImporter modelImporter, IProfileModelExporter modelExporter, IFileSystem fileSystem)
        {
            _factoryInstantiator = factoryInstantiator;
            _mapperFactory = mapperFactory;
            _modelImporter = modelImporter;
            _modelExporter = modelExporter;
            _fileSystem = fileSystem;
            // The license manager is always the singleton, unlike the other dependencies, which
            // are injected.
            _licenseManager = LicenseManager.Instance;
        }
        public IDataModel Import(string cardPath, ImportSettings importSettings = null)
        {
            // Licensing is keyed on the assembly title, not on the PluginName property.
            var pluginName = GetPluginName();
            if (!_licenseManager.IsPluginSupported(pluginName))
                throw new LicenseRequiredException(pluginName);

            var modelFactory = GetModelFactory(cardPath);
            // The "as" cast yields null instead of throwing when the factory is not an
            // IRcdProfileModelFactory.
            return _modelImporter.Import(modelFactory as IRcdProfileModelFactory, importSettings);
        }
        public void Export(IObjectModel objectModel, string cardPath)
        {
            var pluginName = GetPluginName();
            if (!_licenseManager.IsPluginSupported(pluginName))
                throw new LicenseRequiredException(pluginName);

            var modelFactory = GetModelFactory(cardPath);
            _modelExporter.Export(modelFactory as  IRcdProfileModelFactory,
                _mapperFactory, objectModel);
        }

        public bool SupportsDatacard(string cardPath)
        {
            if (!_licenseManager.IsPluginSupported(GetPluginName()))
                return false;

            try
            {
                // Returns true when the file system returns at least one directory for the card
                // path and "Command_Center". Any exception, such as a missing path, is reported as
                // false.
                return _fileSystem.GetDirectories(cardPath, "Command_Center").Any();
            }
            catch (Exception)
            {
                return false;
            }

        }

        public string PluginName => "GS2_CommandCenter";

        /// <summary>
        /// Taken from the file version info at the assembly's location, which can differ from the
        /// assembly version AdaptPlugin reports.
        /// </summary>
        public string PluginVersion => FileVersionInfo.GetVersionInfo(typeof(Plugin).Assembly.Location).ProductVersion;

        /// <summary>
        /// Always returns false, which matches the byte-array Import overload throwing
        /// NotSupportedException.
        /// </summary>
        public bool SupportsBinaryData(byte[] binaryData)
        {
            return false;
        }

        public IDataModel Import(byte[] binaryData, ImportSettings importSettings = null)
        {
            throw new NotSupportedException();
        }
        private IRcdModelFactory GetModelFactory(string cardPath)
        {
            return _factoryInstantiator.CreateModelFactory(cardPath, DisplayInfo.Current_Command_Center);
        }

        private string GetPluginName()
        {
            return typeof(Plugin).Assembly.GetCustomAttribute<AssemblyTitleAttribute>().Title;
        }
    }
}
