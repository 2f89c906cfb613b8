namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD
{
    /// <summary>
    /// This version of the version class adds the build version information.
    /// </summary>
    public interface IBuildVersionInfo : IVersionInfo
    {
        /// <summary>
        /// The build version.
        /// </summary>
        int Build { get; }

        /// <summary>
        /// The revision version.
        /// </summary>
        int Revision { get; }
    }
}
