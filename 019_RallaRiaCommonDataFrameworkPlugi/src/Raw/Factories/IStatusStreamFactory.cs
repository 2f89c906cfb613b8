using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel;
using RallaRia.CommonDataFramework.ObjectModel.Utilities.Raw;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Raw.Factories
{
    /// <summary>
    /// Gives the harvest events and the consolidated working states recorded in one log file.
    /// </summary>
    public interface IStatusStreamFactory
    {
        /// <summary>
        /// Gets the details of the harvest events and returns them as list type HarvestEvent.
        /// </summary>
        /// <param name="logFile">The .bin file as instance of class LogFile that contains the data of interest</param>
        /// <param name="statusStreamItem">Item of interest.</param>
        /// <returns>A list containing the harvest events type HarvestEvent</returns>
        object GetStatusStreamDetails(ILogFile logFile, CardModelItem statusStreamItem);

        /// <summary>
        /// Gets the details of the consolidated working states and returns them as list of instances type WorkingState
        /// </summary>
        /// <param name="logFile">The .bin file as instance of class LogFile that contains the data of interest</param>
        /// <param name="streamId">The id of the consolidated working state whose details have to be returned.</param>
        /// <returns>A list containing the details of the consolidated working states with the id of interest</returns>
        object GetConsolidatedWorkingStateDetails(ILogFile logFile, string streamId);
    }
}
