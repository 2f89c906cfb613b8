namespace RallaRia.CommonDataFramework.Plugins.RCD.Models
{
    /// <summary>
    /// Represents the API for wrapping a tuple with the major and minor version properties.
    /// </summary>
    public interface IVersionInfo
    {
        /// <summary>
        /// The major version.
        /// </summary>
        int Major { get; }

        /// <summary>
        /// The minor version.
        /// </summary>
        int Minor { get; }
    }
}
