using System;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD
{
    /// <summary>
    /// Represents a versionining info for a source application.
    /// </summary>
    public interface ISourceAppVersionInfo : IBuildVersionInfo
    {
        /// <summary>
        /// The name of the source application.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// The ID of the source version.
        /// </summary>
        Guid ID { get; }

        /// <summary>
        /// The node ID of the source application.
        /// </summary>
        Guid NodeID { get; }

        /// <summary>
        /// The session ID of the source application's running session.
        /// </summary>
        Guid SessionID { get; }
    }
}
