/*
 * Adapts the card plugin to the ADAPT plugin interface, converting both ways between ADAPT
 * ApplicationDataModel objects and the framework's object models. Import reads a card through the
 * wrapped plugin and maps each object model to ADAPT with the exporter; Export maps ADAPT to an
 * object model with the importer and writes it through the plugin. Initialize passes an
 * application id to the license manager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers;
using RallaRia.CommonDataFramework.ObjectModel;
using RallaRia.CommonDataFramework.ObjectModel.Licensing;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin
{
    public class AdaptPlugin : AgGateway.ADAPT.ApplicationDataModel.ADM.IPlugin
    {
        public AdaptPlugin() : this(new GS4_4600Plugin.Plugin(), new Importer(), new Exporter())
        {
        }

        public AdaptPlugin(RallaRia.CommonDataFramework.ObjectModel.IPlugin plugin, IImporter importer, IExporter exporter)
        {
            _plugin = plugin;
            _importer = importer;
            _exporter = exporter;

            Name = "Northfield-GS4_4600";
            // Version is the assembly version of the assembly holding Plugin, not the file product
            // version reported by Plugin.PluginVersion, so the two can differ.
            Version = Assembly.GetAssembly(typeof(Plugin)).GetName().Version.ToString();
            Owner = "Northfield Equipment";
        }

        public void Initialize(string args = null)
        {
            var applicationId = Guid.Empty;
            // Guid.TryParse fails on null, empty or malformed text, so Initialize called without
            // an argument always throws before any license setup.
            if (!Guid.TryParse(args, out applicationId))
            {
                throw new LicenseRequiredException("Plugin.Initialize() must be called using your application id.");
            }

            LicenseManager.Instance.Initialize(applicationId);
        }

        public bool IsDataCardSupported(string dataPath, Properties properties = null)
        {
            return _plugin.SupportsDatacard(dataPath);
        }

        public IList<AgGateway.ADAPT.ApplicationDataModel.ADM.IError> ValidateDataOnCard(string dataPath, Properties properties = null)
        {
            throw new NotImplementedException();
        }

        public IList<ApplicationDataModel> Import(string dataPath, Properties properties = null)
        {
            RallaRia.CommonDataFramework.ObjectModel.ImportSettings settings = null;
            if (properties != null)
            {
                settings = properties.GetImportSettings();
            }
            var dataModel = _plugin.Import(dataPath, settings);
            // A missing result or a missing object model list yields an empty list rather than
            // null.
            if (dataModel == null || dataModel.ObjectModels == null)
            {
                return new List<ApplicationDataModel>();
            }

            // Here the direction is object model to ADAPT, so the exporter builds the result: one
            // ADAPT model per object model, in the same order.
            return dataModel.ObjectModels.Select(objectModel => _exporter.Export(objectModel)).ToList();
        }

        public void Export(ApplicationDataModel dataModel, string exportPath, Properties properties = null)
        {
            // Properties are ignored on export; the mapped object model is written straight to the
            // export path.
            var objectModel = _importer.Map(dataModel);
            _plugin.Export(objectModel, exportPath);
        }

        public Properties GetProperties(string dataPath)
        {
            throw new NotImplementedException();
        }

        public string Name { get; private set; }
        public string Version { get; private set; }
        public string Owner { get; private set; }
        public IList<AgGateway.ADAPT.ApplicationDataModel.ADM.IError> Errors { get; }

        private readonly RallaRia.CommonDataFramework.ObjectModel.IPlugin _plugin;
        private readonly IImporter _importer;
        private readonly IExporter _exporter;
    }
}
