/*
 * Declares lookups that, given a log file, return untyped details either for a frame identified by
 * a string id or for an event-stream card model item.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel;
using RallaRia.CommonDataFramework.ObjectModel.Utilities.Raw;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Raw.Factories
{
    public interface IEventStreamFactory
    {
        #region Interface Methods

        object GetFrameDetails(ILogFile logFile, string frameId);

        object GetEventStreamDetails(ILogFile logFile, CardModelItem eventStreamItem);

        #endregion Interface Methods
    }
}
