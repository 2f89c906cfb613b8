namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD
{
    /// <summary>
    /// Specifies the interface to support file schema versions.
    /// </summary>
    public interface IFileSchemaVersion
    {
        /// <summary>
        /// Specifies the content version.
        /// </summary>
        IVersionInfo ContentVersion { get; }

        /// <summary>
        /// Specifies the version of the representation system.
        /// </summary>
        IVersionInfo RepresentationSystemVersion { get; }

        /// <summary>
        /// Specifies the Unit of Measure version.
        /// </summary>
        IVersionInfo UnitOfMeasureVersion { get; }
    }
}
