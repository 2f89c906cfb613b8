namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial
{
    /// <summary>
    /// The MBR is a minimum bounding rectangle (MBR) of a spatial data plane layer.
    /// </summary>
    public interface IMBR
    {
        /// <summary>
        /// Bounds are given in TargetUOM, converted from SourceUOM.
        /// </summary>
        string SourceUOM { get; }
        string TargetUOM { get; }
        /// <summary>
        /// For a valid rectangle, North is at least South.
        /// </summary>
        double North { get; }
        double East { get; }
        double South { get; }
        double West { get; }
    }
}
