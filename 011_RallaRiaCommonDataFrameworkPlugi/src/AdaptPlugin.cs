/*
 * Exposes the framework's own card plugin through the ADAPT IPlugin interface by converting models
 * at its boundary. Import has the inner plugin read the card into object models, then turns each
 * one into an ADAPT ApplicationDataModel through the exporter. Export runs the other way: the
 * importer maps the ADAPT model into an object model, which the inner plugin writes to the card.
 * Initialize stores the application id in the shared LicenseManager singleton, which the inner
 * plugin checks on every import, export and card-support query.
 */
using System;
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers;
using RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.Plugins.RCDMapper;
using RallaRia.CommonDataFramework.ObjectModel;
using RallaRia.CommonDataFramework.ObjectModel.Licensing;


namespace RallaRia.CommonDataFramework.Plugins.RCD.GS2_CommandCenterPlugin
{
    public class AdaptPlugin : AgGateway.ADAPT.ApplicationDataModel.ADM.IPlugin
    {
        private readonly ObjectModel.IPlugin _plugin;
        private readonly IImporter _importer;
        private readonly IExporter _exporter;

        public AdaptPlugin()
            : this(new Plugin(), new Importer(), new Exporter())
        {
        }

        /// <summary>
        /// Takes the inner plugin and both mappers as parameters so they can be replaced. The
        /// parameterless constructor supplies the default implementations.
        /// </summary>
        public AdaptPlugin(ObjectModel.IPlugin plugin,
            IImporter importer, IExporter exporter)
        {
            _plugin = plugin;
            _importer = importer;
            _exporter = exporter;

            Name = "Welvelia-GS2_CommandCenter";
            Version = typeof(AdaptPlugin).Assembly.GetName().Version.ToString();
            Owner = "Welvelia & Company";
        }

        public void Initialize(string args = null)
        {
            var applicationId = Guid.Empty;
            // TryParse returns false for null, empty or non-GUID text, so calling Initialize with
            // no argument always throws.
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

        public System.Collections.Generic.IList<IError> ValidateDataOnCard(string dataPath, Properties properties = null)
        {
            throw new NotSupportedException();
        }

        public System.Collections.Generic.IList<AgGateway.ADAPT.ApplicationDataModel.ADM.ApplicationDataModel> Import(string dataPath,
            Properties properties = null)
        {
            var applicationDataModels = new System.Collections.Generic.List<AgGateway.ADAPT.ApplicationDataModel.ADM.ApplicationDataModel>();

            // Settings are read only when properties are supplied; otherwise null reaches the
            // inner import.
            var importSettings = (properties != null)
                ? properties.GetImportSettings()
                : null;

			var dataModel = _plugin.Import(dataPath, importSettings);
            // A null model or a null ObjectModels collection gives an empty list, never null.
            if (dataModel?.ObjectModels == null)
                return applicationDataModels;

            // Produces one ADAPT model per object model, in the inner plugin's order.
            foreach (var objectModel in dataModel.ObjectModels)
                applicationDataModels.Add(_exporter.Export(objectModel));

            return applicationDataModels;
        }




        public void Export(AgGateway.ADAPT.ApplicationDataModel.ADM.ApplicationDataModel dataModel, string exportPath, Properties properties = null)
        {
            // The properties argument is not used on this path.
            var objectModel = _importer.Map(dataModel);
            _plugin.Export(objectModel, exportPath);
        }

        public Properties GetProperties(string dataPath)
        {
            throw new NotSupportedException();
        }

        public string Name { get; }

        public string Version { get; }

        public string Owner { get; }

        public System.Collections.Generic.IList<IError> Errors { get; }
    }
}
