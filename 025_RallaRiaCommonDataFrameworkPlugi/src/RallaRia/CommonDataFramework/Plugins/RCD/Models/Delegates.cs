using System.Diagnostics.CodeAnalysis;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models
{
    /// <summary>
    /// Holds delegate types only. Because T is in on StreamDeletor and out on StreamCreator, a
    /// deletor for ITargetStream can serve where a deletor for a derived stream is expected, and a
    /// creator of a derived stream can serve as a creator of ITargetStream.
    /// </summary>
    public static class Delegates
    {
        /// <summary>
        /// Ptotocol for any method that is used to delete a target stream.
        /// </summary>
        /// <param name="stream">The stream to delete.</param>
        public delegate void StreamDeletor<in T>(T stream) where T : ITargetStream;

        /// <summary>
        /// Protocol to create a new stream.
        /// </summary>
        /// <param name="cardPath">The path to the directory where the stream will be created.</param>
        /// <param name="filePath">The full path to the file.</param>
        /// <param name="displayInfo">Specifies the display information for the stream.</param>
        /// <returns>Returns a stream.</returns>
        public delegate T StreamCreator<out T>(string cardPath, string filePath, DisplayInfo displayInfo) where T : ITargetStream;

        /// <summary>
        /// Protocol that is used to update the task status.
        /// </summary>
        public delegate void TaskStatusUpdater(int percentComplete);
    }
}
