/*
 * Reads, writes, detects and repairs card data for the GS3_2630 display profile, and exposes raw
 * card items for inspection. Each path-based card operation builds a fresh profile model factory
 * through GetModelFactory and hands it to the collaborator doing the work: the profile importer,
 * the profile exporter with the mapper factory, the cleaner, or the raw data converter. Import,
 * Export and SupportsDatacard first ask the shared license manager whether this plugin, identified
 * by its assembly title, is licensed. Byte-array input is not handled.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using RallaRia.CommonDataFramework.ObjectModel;
using RallaRia.CommonDataFramework.ObjectModel.Licensing;
using RallaRia.CommonDataFramework.ObjectModel.Utilities.Raw;
using RallaRia.CommonDataFramework.Plugins.RCD.Core;
using RallaRia.CommonDataFramework.Plugins.RCD.Models;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;
using RallaRia.CommonDataFramework.Plugins.RCDMapper;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.Clean;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Factories;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.Raw;

namespace RallaRia.CommonDataFramework.Plugins.RCD.GS3_2630Plugin
{
    public class Plugin : IDataRepairPlugin, IRawPlugin
    {
        /// <summary>
        /// Directory names that SupportsDatacard searches for on the card.
        /// </summary>
        public const string GlobalRxName = "GRX";
        public const string RxName = "RX";
        public const string InvalidFilesDirectory = "BadFiles";

        private readonly IRcdModelFactoryInstantiator _factoryInstantiator;
        private readonly IMapperFactory _mapperFactory;
        private readonly IProfileModelImporter _modelImporter;
        private readonly IProfileModelExporter _modelExporter;
        private readonly IFileSystem _fileSystem;
        private readonly IOxyClean _oxyClean;
        private readonly IRawDataConverter _rawDataConverter;
        private readonly IHidModuleUtility _hidModuleUtility;
        private readonly LicenseManager _licenseManager;

        /// <summary>
        /// The default constructor reads the license manager's ApplicationId when the plugin is
        /// constructed, not when data is imported. It binds the exporter and every model factory to
        /// the current GS3_2630 display info.
        /// </summary>
        public Plugin()
            : this(new RcdModelFactoryInstantiator(LicenseManager.Instance.ApplicationId), new GS3_2630MapperFactory(), new ProfileModelImporter(), new ProfileModelExporter(DisplayInfo.Current_GS3_2630),new FileSystem(), new OxyClean(),new RawDataConverter(), new HidModuleUtility())
        {
            
        }

        public Plugin(IRcdModelFactoryInstantiator factoryInstantiator, IMapperFactory mapperFactory, IProfileModelImporter modelImporter, IProfileModelExporter modelExporter,IFileSystem fileSystem, IOxyClean oxyClean,IRawDataConverter rawDataConverter,IHidModuleUtility hidModuleUtility)
        {
            _factoryInstantiator = factoryInstantiator;
            _mapperFactory = mapperFactory;
            _modelExporter = modelExporter;
            _fileSystem = fileSystem;
            _oxyClean = oxyClean;
            _rawDataConverter = rawDataConverter;
            _hidModuleUtility = hidModuleUtility;
            _modelImporter = modelImporter;
            // The license manager is not injected; it is always the shared
            // LicenseManager.Instance, so the checks below follow whatever state that instance
            // holds at call time.
            _licenseManager = LicenseManager.Instance;
        }

        public IDataModel Import(string cardPath, ImportSettings importSettings = null)
        {
            // The license is keyed by the assembly title from GetPluginName, not by the PluginName
            // property.
            var pluginName = GetPluginName();
            if(!_licenseManager.IsPluginSupported(pluginName))
            {
                // An unlicensed call throws here, whereas SupportsDatacard answers false instead.
                throw new LicenseRequiredException(pluginName);
            }

            var modelFactory = GetModelFactory(cardPath);
            // Import settings pass through unchanged and may be null.
            return _modelImporter.Import(modelFactory, importSettings);
        }

        public void Export(IObjectModel objectModel, string cardPath)
        {
            var pluginName = GetPluginName();
            if (!_licenseManager.IsPluginSupported(pluginName))
            {
                throw new LicenseRequiredException(pluginName);
            }
            
            var modelFactory = GetModelFactory(cardPath);
            // The exporter receives the model factory for the target path together with the
            // display-specific mapper factory.
            _modelExporter.Export(modelFactory, _mapperFactory, objectModel);   
        }

        public bool SupportsDatacard(string cardPath)
        {
            if (!_licenseManager.IsPluginSupported(GetPluginName()))
            {
                return false;
            }

            // A card is accepted when any of these match: a GS3_2630 directory, an RX directory, a
            // GRX directory, or any HID file. Because || short-circuits, HID files are searched
            // only when no directory matched. Any exception from these lookups is swallowed and
            // reported as not supported.
            try
            {
                var displayDirectories = _fileSystem.GetDirectories(cardPath, "GS3_2630");
                var rxDirectories = _fileSystem.GetDirectories(cardPath, RxName);
                var globalRxDirectories = _fileSystem.GetDirectories(cardPath, GlobalRxName);
                return displayDirectories.Any() ||
                       rxDirectories.Any() ||
                       globalRxDirectories.Any() ||
                       _hidModuleUtility.GetHidFiles(cardPath).Any();
            }
            catch (Exception)
            {
                return false;
            }
        }

        public string PluginName => "GS3_2630";

        /// <summary>
        /// Product version comes from the file version resource of the assembly file on disk, which
        /// differs from the assembly version that AdaptPlugin reports.
        /// </summary>
        public string PluginVersion => FileVersionInfo.GetVersionInfo((typeof(Plugin).Assembly).Location).ProductVersion;

        public void Clean(string cardPath)
        {
            // Clean runs without a license check, unlike Import and Export.
            _oxyClean.Clean(cardPath, GetModelFactory(cardPath));
        }

        public bool SupportsBinaryData(byte[] binaryData)
        {
            // Raw byte input is never recognized, which matches the byte-array Import below
            // throwing NotSupportedException.
            return false;
        }

        public IDataModel Import(byte[] binaryData, ImportSettings importSettings = null)
        {
            throw new NotSupportedException();
        }

        private IRcdProfileModelFactory GetModelFactory(string cardPath)
        {
            // A new factory is created on every call; nothing is cached between operations.
            return _factoryInstantiator.CreateProfileModelFactory(cardPath, DisplayInfo.Current_GS3_2630);
        }

        private string GetPluginName()
        {
            // GetCustomAttribute returns null when the assembly has no AssemblyTitleAttribute, so
            // reading Title would then throw NullReferenceException.
            return typeof(Plugin).Assembly.GetCustomAttribute<AssemblyTitleAttribute>().Title;
        }

        public Task<List<CardModelItem>> GetCardModelItems(string cardPath)
        {
            // The conversion, including building the model factory, runs on a thread-pool task.
            // Exceptions therefore surface when the returned task is awaited, not at this call.
            return Task.Run(() => _rawDataConverter.GetCardModelItems(cardPath, GetModelFactory(cardPath)));
        }

        public Task<object> GetDetails(CardModelItem cardModelItem)
        {
            // The factory is built from the item's own Path, so details are read from the location
            // that produced the item. A null item faults the returned task rather than throwing
            // here.
            return Task.Run( () => _rawDataConverter.GetDetails(cardModelItem, GetModelFactory(cardModelItem.Path)));
        }
    }
}
