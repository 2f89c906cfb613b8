/*
 * Imports a data card as an IDataModel when its directory holds a Manual-Data folder with a log
 * folder inside it. Import and SupportsDatacard both check the shared license manager first, using
 * the assembly title as the plugin's license name. The actual reading of the card is left to the
 * injected importer. Importing binary data and exporting are not supported and throw.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import;
using RallaRia.CommonDataFramework.ObjectModel;
using RallaRia.CommonDataFramework.ObjectModel.Licensing;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ManualDocPlugin
{
    public class Plugin : IPlugin
    {
        private const string ManualDocPathIdentifier = "Manual-Data";
        private readonly IFileSystem _fileSystem;
        private readonly IDataModelImporter _dataModelImporter;
        private readonly LicenseManager _licenseManager;

        /// <summary>
        /// The parameterless constructor wires in the concrete file system and importer, and the
        /// second overload accepts other implementations.
        /// </summary>
        public Plugin() : this(new FileSystem(), new DataModelImporter())
        {
        }

        public Plugin(IFileSystem fileSystem, IDataModelImporter dataModelImporter)
        {
            _fileSystem = fileSystem;
            _dataModelImporter = dataModelImporter;
            // The license manager comes from the shared singleton, not from the constructor
            // arguments, so both overloads use the same instance.
            _licenseManager = LicenseManager.Instance;
        }

        public IDataModel Import(string cardPath, ImportSettings importSettings = null)
        {
            string pluginName = GetPluginName();
            // The license check happens before any import work, so an unlicensed plugin throws
            // instead of returning a model.
            if (!_licenseManager.IsPluginSupported(pluginName))
            {
                throw new LicenseRequiredException(pluginName);
            }

            return _dataModelImporter.ImportManualDoc(cardPath, importSettings);
        }

        public bool SupportsBinaryData(byte[] binaryData)
        {
            return false;
        }

        public bool SupportsDatacard(string cardPath)
        {
            if (string.IsNullOrEmpty(cardPath))
            {
                return false;
            }

            if (!_licenseManager.IsPluginSupported(GetPluginName()))
            {
                return false;
            }

            // For cardPath "C:\card", a Manual-Data match under it and then a log match under
            // "C:\card\Manual-Data" are both required. The second lookup is skipped when the first
            // finds nothing.
            return _fileSystem.GetDirectories(cardPath, ManualDocPathIdentifier).Any() &&
                _fileSystem.GetDirectories(Path.Combine(cardPath, ManualDocPathIdentifier), "log").Any();
        }

        public void Export(IObjectModel objectModel, string cardPath)
        {
            throw new NotSupportedException();
        }

        public IDataModel Import(byte[] binaryData, ImportSettings importSettings = null)
        {
            throw new NotSupportedException();
        }

        public string PluginName
        {
            get
            {
                return "Manual Doc Plugin";
            }
        }

        public string PluginVersion
        {
            get
            {
                // Reads the product version from the assembly file on disk each time the property
                // is read.
                FileVersionInfo fileVersionInfo = FileVersionInfo.GetVersionInfo(typeof(Plugin).Assembly.Location);
                return fileVersionInfo.ProductVersion;
            }
        }

        private string GetPluginName()
        {
            // Licensing uses the assembly title rather than the PluginName text.
            return typeof(Plugin).Assembly.GetCustomAttribute<AssemblyTitleAttribute>().Title;
        }
    }
}
