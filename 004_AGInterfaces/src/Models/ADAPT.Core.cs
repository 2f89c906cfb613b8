using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.PluginManager;

namespace AGInterfaces.Models
{
    /// <summary>
    /// Reads a data card or folder through the ADAPT plug-in of its format (found in
    /// _pathAdaptPlugins) and lists its clients, farms and fields with their contents
    /// (_CardContents), from which the other pieces extract Featuresets.
    /// </summary>
    internal partial class ADAPT
    {
        internal static bool WORKSTATUS = false;

        internal string selectedFolder;
        internal int EPSG_OUT;
        internal PluginFormat _tipoGS = PluginFormat.Padrao;
        internal ApplicationDataModel _dataModel;
        internal Catalog _catalog;
        internal List<IDS> _CardContents = new List<IDS>();
        internal List<string> lPerfis = new List<string>();
        private List<Colunas> _LColunas = new List<Colunas>();
        private readonly CultureInfo _invariantCulture = CultureInfo.InvariantCulture;
        private string CLIENTE, FAZENDA, TALHAO;
        internal int _qtPontosImportados, _qtPtsInvalidos, _qtPontosIgnorados, _qtPontosTotal;
        private double _impWidth;
        private IPlugin _plugin;
        private IList<ApplicationDataModel> _models;

        internal ADAPT(string folder, int epsg)
        {
            selectedFolder = folder;
            EPSG_OUT = epsg;
        }

        /// <summary>The plug-in folder under the base folder, which may have changed since start.</summary>
        internal static void CheckAdaptPluginsPath()
        {
            _pathAdaptPlugins = Path.Combine(Utils.basePath, @"DLLs\Plugins");
            if (!Directory.Exists(_pathAdaptPlugins))
                throw new DirectoryNotFoundException(_pathAdaptPlugins);
        }

        private static string PluginName(PluginFormat format)
        {
            switch (format)
            {
                case PluginFormat.GS4_4600: return "GS4_4600Plugin";
                case PluginFormat.ISOXML: return "ISOv4Plugin";
                default: return format.ToString();
            }
        }

        /// <summary>
        /// Loads the plug-ins. A format already chosen (_tipoGS) takes its own plug-in; otherwise
        /// the first plug-in that supports the selected folder is taken and sets _tipoGS
        /// (Invalid when none does).
        /// </summary>
        internal void CarregaPlugins()
        {
            var factory = new PluginFactory(_pathAdaptPlugins);
            if (_tipoGS != PluginFormat.Padrao)
            {
                _plugin = factory.GetPlugin(PluginName(_tipoGS));
                _plugin.Initialize();
                return;
            }
            foreach (PluginFormat format in Enum.GetValues(typeof(PluginFormat)))
            {
                if (format == PluginFormat.Padrao || format == PluginFormat.Invalid || !factory.AvailablePlugins.Contains(PluginName(format), StringComparer.OrdinalIgnoreCase))
                    continue;
                IPlugin plugin = factory.GetPlugin(PluginName(format));
                bool supported;
                // A plug-in that refuses (its own licence) or fails on the folder does not take it.
                try
                {
                    plugin.Initialize();
                    supported = !string.IsNullOrEmpty(selectedFolder) && plugin.IsDataCardSupported(selectedFolder);
                }
                catch (Exception)
                {
                    supported = false;
                }
                if (supported)
                {
                    _plugin = plugin;
                    _tipoGS = format;
                    return;
                }
            }
            _tipoGS = PluginFormat.Invalid;
        }

        /// <summary>The data models the plug-in reads from the selected folder, one per profile.</summary>
        private IList<ApplicationDataModel> Models()
        {
            if (_models == null)
                _models = _plugin == null ? new List<ApplicationDataModel>() : _plugin.Import(selectedFolder) ?? new List<ApplicationDataModel>();
            return _models;
        }

        /// <summary>The card's profiles: one per data model the plug-in reads.</summary>
        internal void LePerfis()
        {
            var models = Models();
            lPerfis = models.Select((m, i) => string.IsNullOrEmpty(m.Catalog?.Description) ? (i + 1).ToString() : m.Catalog.Description).ToList();
        }

        /// <summary>
        /// Reads the profile at that index (the single stream of a card without profiles is 0) and
        /// adds each of its fields to _CardContents; a field's contents are listed when its node expands.
        /// </summary>
        internal void ImportStream(int profile)
        {
            _models = null;
            var models = Models();
            if (profile < 0 || profile >= models.Count)
                return;
            _dataModel = models[profile];
            _catalog = _dataModel.Catalog;
            CreateMissingCFFInLoggedData();
            CreateMissingCFInFieldsData();
            foreach (var field in _catalog.Fields)
            {
                var farm = field.FarmId.HasValue ? ADAPTExtension.GetFarm(field.FarmId.Value, _catalog) : null;
                var grower = farm?.GrowerId != null ? ADAPTExtension.GetGrower(farm.GrowerId.Value, _catalog) : null;
                if (_CardContents.Any(x => x.TALHAO_NOME == field.Description && x.FAZENDA_NOME == farm?.Description && x.CLIENTE_NOME == grower?.Name))
                    continue;
                var item = new IDS(grower?.Name, grower?.Id.ReferenceId ?? 0, farm?.Description, farm?.Id.ReferenceId ?? 0, field.Description, field.Id.ReferenceId) { dataModel = _dataModel };
                _CardContents.Add(item);
            }
        }

        /// <summary>The attribute name of a logged value whose representation has an ISO 11783 DDI code: the code itself.</summary>
        private static string DDIDecode(string code) => code;

        internal bool IsJDFolder(string folder) => Directory.Exists(folder)
            && (Directory.GetFiles(folder, "*.fds", SearchOption.AllDirectories).Length > 0
                || Directory.GetDirectories(folder, "RCD", SearchOption.AllDirectories).Length > 0
                || Directory.GetFiles(folder, "*.gen4", SearchOption.AllDirectories).Length > 0);

        internal bool IsISOFolder(string folder) => Directory.Exists(folder)
            && Directory.GetFiles(folder, "TASKDATA.XML", SearchOption.AllDirectories).Length > 0;

        internal bool IsFieldViewFolder(string folder) => Directory.Exists(folder)
            && Directory.GetFiles(folder, "*.dat", SearchOption.AllDirectories).Length > 0;

        internal bool IsCN1Folder(string folder) => Directory.Exists(folder)
            && Directory.GetDirectories(folder, "*.cn1", SearchOption.AllDirectories).Length > 0;
    }
}
