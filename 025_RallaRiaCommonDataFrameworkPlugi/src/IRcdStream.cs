using System.Text;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD
{
    /// <summary>
    /// Represents a universal RCD stream.
    /// </summary>
    public interface IRcdStream : ITargetStream
    {
        /// <summary>
        /// Specifies the type of binary stream (log, setup, loads, etc.)
        /// </summary>
        TargetStreamType Type { get; }

        /// <summary>
        /// Receives the encoding for the instance.
        /// </summary>
        /// <remarks>This defaults to UTF-8.</remarks>
        Encoding Encoding { get; }

        /// <summary>
        /// The file schema version for this target stream instance.
        /// </summary>
        /// <see cref="IFileSchemaVersion"/>
        IFileSchemaVersion FileSchemaVersion { get; }

        /// <summary>
        /// Specifies the source version of the instance. 
        /// </summary>
        /// <remarks>A source version is set within the base RCD format. This source version is inidicative of the application that produced the RCD format. This source version can be overwritten after it has been instanciated within the RCD TargetStream object. As every target stream has a source version, the source version can be overwritten for any instance at the instance level. This is the access member that provides access to get and set the source version.</remarks>
        ISourceAppVersionInfo SourceAppVersion { get; set; }
    }
}
