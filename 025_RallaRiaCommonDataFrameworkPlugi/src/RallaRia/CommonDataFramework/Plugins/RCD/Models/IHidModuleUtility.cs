using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models
{
    /// <summary>
    /// Utility class for the Hid Module
    /// </summary>
    public interface IHidModuleUtility
    {
        /// <summary>
        /// Returns an IEnumerable, which may be enumerated lazily; materialize it before iterating
        /// twice.
        /// </summary>
        IEnumerable<string> GetHidFiles(string path);
    }
}
