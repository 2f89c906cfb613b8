using System.Collections.Generic;

using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.timespacechunks;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel
{
    /// <summary>
    ///     Models a single Protobuf 2.0 log file.
    /// </summary>
    public interface ILogFile
    {
        /// <summary>
        ///     Session context info.
        /// </summary>
        ProtoSessionContext SessionContext { get; }

        /// <summary>
        ///     Full path to the first chunk file.
        /// </summary>
        string LogFilePath { get; }

        /// <summary>
        ///     Time space chunks.
        /// </summary>
        IEnumerable<ProtoTimeSpaceChunk> TimeSpaceChunks { get; }
    }
}
