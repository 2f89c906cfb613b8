/*
 * Adapts the card plugin to the ADAPT plugin interface by converting between the framework's
 * object models and ADAPT ApplicationDataModel instances. Import has the inner plugin read the
 * card, then runs each resulting object model through the exporter to get one ApplicationDataModel
 * per object model. Export goes the other way: the importer maps an ApplicationDataModel into an
 * object model, and the inner plugin writes it to the export path. Initialize registers the
 * caller's application id with the shared LicenseManager instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers;
using RallaRia.CommonDataFramework.ObjectModel.Licensing;

namespace RallaRia.CommonDataFramework.Plugins.RCD.GS2_2600Plugin
{
    public class AdaptPlugin : IPlugin
    {
        private readonly ObjectModel.IPlugin _plugin;
        private readonly IImporter _importer;
        private readonly AdaptMapper.Export.Mappers.IExporter _exporter;

        /// <summary>
        /// The default collaborators are built here, and the default Plugin constructor reads
        /// LicenseManager.Instance.ApplicationId at that moment.
        /// </summary>
        public AdaptPlugin() : this(new Plugin(), new Importer(), new AdaptMapper.Export.Mappers.Exporter())
        {
        }

        public AdaptPlugin(ObjectModel.IPlugin plugin, IImporter importer, AdaptMapper.Export.Mappers.IExporter exporter)
        {
            _plugin = plugin;
            _importer = importer;
            _exporter = exporter;
            Name = "Welvelia-GS2_2600";
            // This is the four-part assembly version, unlike Plugin.PluginVersion, which reads the
            // file's product version.
            Version = System.Reflection.Assembly.GetAssembly(typeof(AdaptPlugin)).GetName().Version.ToString();
            Owner = "Welvelia & Company";
        }

        public void Initialize(string args = null)
        {
            var appIdGuid = Guid.Empty;
            // TryParse fails on null (the default), empty or non-GUID text, so calling Initialize
            // without a GUID string always throws.
            if (!Guid.TryParse(args, out appIdGuid))
            {
                throw new LicenseRequiredException("Plugin.Initialize() must be called using your application id.");
            }

            LicenseManager.Instance.Initialize(appIdGuid);
        }

        public bool IsDataCardSupported(string dataPath, Properties properties = null)
        {
            // The properties argument is ignored; the inner plugin answers false when unlicensed
            // or when listing the card's folders throws.
            return _plugin.SupportsDatacard(dataPath);
        }

        public IList<IError> ValidateDataOnCard(string dataPath, Properties properties = null)
        {
            throw new NotImplementedException();
        }

        public IList<ApplicationDataModel> Import(string dataPath, Properties properties = null)
        {
            var applicationDataModels = new List<ApplicationDataModel>();
            // Null properties give null import settings, and Plugin.Import passes them unchanged
            // to the model importer.
            var importSettings = properties == null ? null : properties.GetImportSettings();
            var cdfDataModel = _plugin.Import(dataPath, importSettings);
            // A null model or null model list gives an empty list rather than null, so callers can
            // always enumerate the result.
            if (cdfDataModel == null || cdfDataModel.ObjectModels == null) return applicationDataModels;
            foreach (ObjectModel.IObjectModel objectModel in cdfDataModel.ObjectModels)
            {
                applicationDataModels.Add(_exporter.Export(objectModel));
            }
            return applicationDataModels;
        }

        public void Export(ApplicationDataModel dataModel, string exportPath, Properties properties = null)
        {
            // The importer maps in the ADAPT-to-framework direction, named from the framework's
            // side, before the inner plugin writes to the card.
            ObjectModel.IObjectModel cdfObjectModel = _importer.Map(dataModel);
            _plugin.Export(cdfObjectModel, exportPath);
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
