/*
 * Declares lookups returning untyped details from a log file for a value stream item, or for one
 * working-data entry given its string id.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel;
using RallaRia.CommonDataFramework.ObjectModel.Utilities.Raw;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Raw.Factories
{
    public interface IValueStreamFactory
    {
        #region Interface Methods

        object GetValueStreamDetails(ILogFile logFile, CardModelItem valueStreamItem);

        object GetWorkingDataDetails(ILogFile logFile, string workingDataId);

        #endregion Interface Methods
    }
}
