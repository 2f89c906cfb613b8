/*
 * Card-level GS2_2600 plugin. Each card operation (import, export, clean and the raw-data lookups)
 * builds a fresh RCD model factory for the card path with the GS2_2600 display info and hands it
 * to a collaborator that does the work. Import and Export first check the shared LicenseManager
 * against the assembly title and throw LicenseRequiredException if the plugin is not supported;
 * SupportsDatacard returns false in that case instead. Clean and the raw-data methods do no
 * license check. Binary input is rejected outright.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel;
using RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.Factories;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Factories;
using RallaRia.CommonDataFramework.ObjectModel.Licensing;
using RallaRia.CommonDataFramework.ObjectModel.Utilities.Raw;
using RallaRia.CommonDataFramework.Plugins.RCD.Core;
using RallaRia.CommonDataFramework.Plugins.RCD.Models;
using System.Diagnostics;
using RallaRia.CommonDataFramework.Plugins.RCDMapper;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.Clean;
using RallaRia.CommonDataFramework.Plugins.RCDMapper.Raw;

namespace RallaRia.CommonDataFramework.Plugins.RCD.GS2_2600Plugin
{
    public class Plugin : IDataRepairPlugin, IPlugin, IRawPlugin
    {
        private readonly IRcdModelFactoryInstantiator _factoryInstantiator;
        private readonly IModelImporter _modelImporter;
        private readonly IModelExporter _modelExporter;
        private readonly IFileSystem _fileSystem;
        private readonly IMapperFactory _mapperFactory;
        private readonly LicenseManager _licenseManager;
        private readonly IOxyClean _oxyClean;
        private readonly IRawDataConverter _rawDataConverter;

        /// <summary>
        /// This folder name is searched for on the card alongside "RCD" to decide whether the card
        /// is supported.
        /// </summary>
        public const string GlobalRxName = "GRX";
        /// <summary>
        /// The application id is read from LicenseManager.Instance when this constructor runs, so
        /// the factory instantiator keeps whatever id was current at construction.
        /// </summary>
        public Plugin()
            : this(new RcdModelFactoryInstantiator(LicenseManager.Instance.ApplicationId), new GS2_2600MapperFactory(), new NonProfileModelImporter(), new ModelExporter(), new FileSystem(), new OxyClean(), new RawDataConverter())
        {
        }

        public Plugin(IRcdModelFactoryInstantiator factoryInstantiator,
            IMapperFactory mapperFactory, IModelImporter modelImporter, IModelExporter modelExporter, IFileSystem fileSystem, IOxyClean oxyClean, IRawDataConverter rawDataConverter)
        {
            _factoryInstantiator = factoryInstantiator;
            _mapperFactory = mapperFactory;
            _modelImporter = modelImporter;
            _modelExporter = modelExporter;
            _fileSystem = fileSystem;
            _oxyClean = oxyClean;
            _rawDataConverter = rawDataConverter;
            _licenseManager = LicenseManager.Instance;
        }

        public IDataModel Import(string cardPath, ImportSettings importSettings = null)
        {
            // The license is checked against the assembly title, not against the PluginName
            // property, and the two strings need not match.
            var pluginName = GetPluginName();
            if (!_licenseManager.IsPluginSupported(pluginName))
            {
                throw new LicenseRequiredException(pluginName);
            }
            // The factory is created anew for every call, so nothing from one card carries over to
            // the next call.
            IRcdModelFactory factory = GetModelFactory(cardPath);
            return _modelImporter.Import(factory, importSettings);
        }

        public void Export(IObjectModel objectModel, string cardPath)
        {
            var pluginName = GetPluginName();
            if (!_licenseManager.IsPluginSupported(pluginName))
            {
                throw new LicenseRequiredException(pluginName);
            }
            IRcdModelFactory factory = GetModelFactory(cardPath);
            _modelExporter.Export(factory, _mapperFactory, objectModel);
        }

        public bool SupportsDatacard(string cardPath)
        {
            if (!_licenseManager.IsPluginSupported(GetPluginName())) return false;
            try
            {
                // The card counts as supported if either an "RCD" or a "GRX" directory match is
                // found; any exception thrown while listing is treated as unsupported.
                var firstTwoLevelFolders = _fileSystem.GetDirectories(cardPath, "RCD");
                var globalFolders = _fileSystem.GetDirectories(cardPath, Plugin.GlobalRxName);
                return firstTwoLevelFolders.Any() || globalFolders.Any();
            }
            catch (Exception)
            {
                return false;
            }
        }

        public void Clean(string cardPath)
        {
            // A factory is built for the same card path and passed along, and no license check
            // happens here.
            _oxyClean.Clean(cardPath, GetModelFactory(cardPath));
        }

        public string PluginName
        {
            get { return "GS2_2600"; }
        }

        public string PluginVersion
        {
            // The product version is read from the assembly file on disk, so it can differ from
            // the assembly version that AdaptPlugin reports.
            get { return FileVersionInfo.GetVersionInfo(typeof(Plugin).Assembly.Location).ProductVersion; }
        }            

        public bool SupportsBinaryData(byte[] binaryData)
        {
            // Binary input is never accepted, and the byte-array Import below throws
            // NotSupportedException, so callers should check this first.
            return false;
        }            

        public IDataModel Import(byte[] binaryData, ImportSettings importSettings = null)
        {
            throw new NotSupportedException();
        }

        private IRcdModelFactory GetModelFactory(string cardPath)
        {
            return _factoryInstantiator.CreateModelFactory(cardPath, DisplayInfo.Current_GS2_2600);
        }

        private string GetPluginName()
        {
            // The assembly must carry an AssemblyTitleAttribute; otherwise the attribute lookup
            // yields null and reading Title throws.
            return typeof(Plugin).Assembly.GetCustomAttribute<AssemblyTitleAttribute>().Title;
        }
        public Task<List<CardModelItem>> GetCardModelItems(string cardPath)
        {
            // Both factory creation and the conversion run on the thread pool, and any exception
            // surfaces through the returned task.
            return Task.Run(() => _rawDataConverter.GetCardModelItems(cardPath, GetModelFactory(cardPath)));
        }

        public Task<Object> GetDetails(CardModelItem cardModelItem)
        {
            // The factory is built from the item's Path, so an item must carry the path of the
            // card it came from.
            return Task.Run(() => _rawDataConverter.GetDetails(cardModelItem, GetModelFactory(cardModelItem.Path)));
        }
    }
}
