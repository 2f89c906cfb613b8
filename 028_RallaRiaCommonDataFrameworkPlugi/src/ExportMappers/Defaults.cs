using RallaRia.CommonDataFramework.ObjectModel.Resources;
namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers
{
    /// <summary>
    /// Default values.
    /// </summary>
    public static class Defaults
    {
        /// <summary>
        /// The name of <see cref="InventoryItem"/>, <see cref="InventoryCategory"/>.
        /// </summary>
        public const string Name = "Default";
    }
}
