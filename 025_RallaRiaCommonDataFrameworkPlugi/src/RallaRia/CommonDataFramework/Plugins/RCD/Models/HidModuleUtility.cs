using System.Collections.Generic;
using System.IO;
using System.Linq;
using RallaRia.CommonDataFramework.Plugins.RCD.Core;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models
{
    /// <summary>
    /// Finds the cotton module HID files of a card: MODULE*.TXT and HIDC*.TXT, in the card folder
    /// and all folders under it.
    /// </summary>
    public class HidModuleUtility : IHidModuleUtility
    {
        private static readonly string[] HidFilePatterns = { "MODULE*.TXT", "HIDC*.TXT" };

        public IEnumerable<string> GetHidFiles(string path)
        {
            return HidFilePatterns.SelectMany(pattern => FileSystem.Current.GetFilesWithSearchOptions(path, pattern, SearchOption.AllDirectories));
        }
    }
}
