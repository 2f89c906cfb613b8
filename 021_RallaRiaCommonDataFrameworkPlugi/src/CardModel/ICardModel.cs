using System.Collections.Generic;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel
{
    /// <summary>
    ///     The interface for the Protobuf 2.0 card model.
    /// </summary>
    public interface ICardModel
    {
        /// <summary>
        ///     Returns the path to the Protobuf 2.0 log card.
        /// </summary>
        string CardPath { get; }

        /// <summary>
        ///     Returns the path to the Protobuf 2.0 log card setup folder.
        /// </summary>
        string SetupPath { get; }

        /// <summary>
        ///     Returns Protobuf 2.0 Setup File
        /// </summary>
        /// <returns>SetupFile</returns>
        SetupFile GetSetupFile();

        /// <summary>
        ///     Returns the collection of Protobuf 2.0 log files contained on a Protobuf 2.0 log card.
        /// </summary>
        IEnumerable<ILogFile> LogFiles { get; }
    }
}
