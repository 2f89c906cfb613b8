/*
 * Adapts the card plugin to the ADAPT plugin interface by checking a license key, forwarding card
 * detection, and converting between the plugin's object models and ADAPT application data models.
 * Import reads the card through the wrapped plugin and turns each object model into an ADAPT model
 * with the exporter. Export goes the other way: it maps one ADAPT model with the importer and
 * writes the result through the wrapped plugin.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers;
using RallaRia.CommonDataFramework.ObjectModel.Licensing;

namespace RallaRia.CommonDataFramework.Plugins.RCD.GS3_2630Plugin
{
    public class AdaptPlugin : IPlugin
    {
        private readonly ObjectModel.IPlugin _plugin;
        private readonly IImporter _importer;
        private readonly IExporter _exporter;

        /// <summary>
        /// The parameterless constructor wires the concrete card plugin, importer and exporter into
        /// the injecting constructor below.
        /// </summary>
        public AdaptPlugin()
            : this(new Plugin(), new Importer(), new Exporter())
        {}

        public AdaptPlugin(ObjectModel.IPlugin plugin, IImporter importer, IExporter exporter)
        {
            _plugin = plugin;
            _importer = importer;
            _exporter = exporter;

            Name = "Welvelia-GS3_2630";
            // Reported version is the assembly version of the assembly holding this class, not the
            // file product version that Plugin reports.
            Version = Assembly.GetAssembly(typeof(AdaptPlugin)).GetName().Version.ToString();
            Owner = "Welvelia & Company";
        }

        public void Initialize(string args = null)
        {
            var licenseKey = Guid.Empty;
            // args must parse as a GUID. A null, empty or malformed value makes TryParse fail, and
            // the method throws before the license manager is touched.
            if (!Guid.TryParse(args, out licenseKey))
            {
                throw new LicenseRequiredException("Plugin.Initialize() must be called using your application id.");
            }
            LicenseManager.Instance.Initialize(licenseKey);
        }

        public bool IsDataCardSupported(string dataPath, Properties properties = null)
        {
            return _plugin.SupportsDatacard(dataPath);
        }

        public IList<IError> ValidateDataOnCard(string dataPath, Properties properties = null)
        {
            throw new NotImplementedException();
        }

        public IList<AgGateway.ADAPT.ApplicationDataModel.ADM.ApplicationDataModel> Import(string dataPath, Properties properties = null)
        {
            var output = new List<AgGateway.ADAPT.ApplicationDataModel.ADM.ApplicationDataModel>();

            // Without properties the settings stay null, and the wrapped plugin receives null
            // import settings.
            var importSettings = properties?.GetImportSettings();
            var dataModel = _plugin.Import(dataPath, importSettings);

            // A null data model or a null model list yields an empty list rather than an
            // exception.
            if (dataModel?.ObjectModels == null)
            {
                return output;
            }

            // One ADAPT model is produced per object model, in the same order; for example, a card
            // yielding three object models returns a list of three.
            foreach (var objectModel in dataModel.ObjectModels)
            {
                output.Add(_exporter.Export(objectModel));
            }

            return output;
        }

        public void Export(AgGateway.ADAPT.ApplicationDataModel.ADM.ApplicationDataModel dataModel, string exportPath, Properties properties = null)
        {
            // The direction is reversed here: the importer maps the ADAPT model into the plugin's
            // object model, which the plugin then writes to exportPath. The properties argument is
            // not used.
            var objectModel = _importer.Map(dataModel);
            _plugin.Export(objectModel, exportPath);
        }

        public Properties GetProperties(string dataPath)
        {
            throw new NotImplementedException();
        }

        public string Name { get; }
        public string Version { get; }
        public string Owner { get; }
        public IList<IError> Errors { get; }
    }
}
