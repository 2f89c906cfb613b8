/*
 * Declares lookups returning untyped details from a log file for a GPS unit by stream id or for a
 * lat/lon stream item.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel;
using RallaRia.CommonDataFramework.ObjectModel.Utilities.Raw;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Raw.Factories
{
    public interface ILatLonStreamFactory
    {
        object GetGpsUnitDetails(ILogFile logFile, string streamId);

        object GetLatLonStreamDetails(ILogFile logFile, CardModelItem latLonStreamItem);
    }
}
