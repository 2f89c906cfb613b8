using System;
using System.IO;
using System.Linq;

namespace AGInterfaces
{
    /// <summary>
    /// The program's folders: the base folder (configuration, plug-ins), its data folder (files the
    /// import writes) and the coordinate-system list.
    /// </summary>
    internal static class Utils
    {
        internal static readonly string basePathDefault = @"C:\Teltano\AgEngine";
        internal static string basePath = basePathDefault;
        internal static string _DataFolder = Path.Combine(basePathDefault, "DATA");
        internal static string _csFile => Path.Combine(basePath, @"CONFIG\COORDINATE_SYSTEMS.txt");

        internal static bool IsAgroCAD() => Teltano.Utils.Assembly.IsAgroCAD();

        /// <summary>A base folder that does not exist falls back to the default one.</summary>
        internal static void BasePathCheck()
        {
            if (string.IsNullOrEmpty(basePath) || !Directory.Exists(basePath))
                basePath = basePathDefault;
        }

        /// <summary>The data folder under the base folder, created when missing.</summary>
        internal static void SetDataFolder()
        {
            _DataFolder = Path.Combine(basePath, "DATA");
            Directory.CreateDirectory(_DataFolder);
        }

        /// <summary>The last folder used when it still exists, else the user's documents.</summary>
        internal static string CheckLastUsedFolder(string folder)
        {
            return !string.IsNullOrEmpty(folder) && Directory.Exists(folder) ? folder : Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
        }

        /// <summary>True when an assembly of that name (and version, when given) is loaded.</summary>
        internal static bool IsAssemblyLoaded(string name, Version version)
        {
            return AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetName())
                .Any(n => n.Name == name && (version == null || n.Version == version));
        }
    }
}
