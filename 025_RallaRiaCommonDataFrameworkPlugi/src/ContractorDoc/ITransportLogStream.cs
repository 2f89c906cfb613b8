using System;
using System.Collections.Generic;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Parsers.RCD.Log;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.ContractorDoc
{
    /// <summary>
    /// Represents the API that is exposed by the transport log target stream.
    /// </summary>
    public interface ITransportLogStream : IRcdStream
    {
        /// <summary>
        /// A unique session ID that identifies the transport log instance.
        /// </summary>
        Guid SessionID { get; }

        /// <summary>
        /// The machine used in the transport log session.
        /// </summary>
        IMachine Machine { get; }

        /// <summary>
        /// The transport log session configuration. This configuration block is required to export a transport log.
        /// </summary>
        ITransportLogSessionConfig SessionConfig { get; }

        /// <summary>
        /// The collection of log blocks in the transport log.
        /// </summary>
        IList<ITransportLogBlock> LogBlocks { get; }

        /// <summary>
        /// Represents a betor where advanced processing can be performed on a binary type level rather than an enumerative level.
        /// </summary>
        LogBlockIterator BinaryIterator { get; }

        /// <summary>
        /// Processes the spatila layers within a transport log.
        /// </summary>
        void ProcessSpatialLayers();
        
        /// <summary>
        /// Processes the spatila layers within a transport log-
        /// </summary>
        /// <param name="statusUpdater">A code segment usedto update progess of the task set.</param>
        void ProcessSpatialLayers(Delegates.TaskStatusUpdater statusUpdater);
    }
}
