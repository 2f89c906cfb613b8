/*
 * Declares lookups that return untyped details from a log file, either for a rank by string id or
 * for a lat/lon pair stream item.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel;
using RallaRia.CommonDataFramework.ObjectModel.Utilities.Raw;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Raw.Factories
{
    public interface ILatLonPairStreamFactory
    {
        #region Interface Methods

        object GetRankDetails(ILogFile logFile, string rankId);

        object GetLatLonPairStreamDetails(ILogFile logFile, CardModelItem latLonPairStreamItem);

        #endregion Interface Methods
    }
}
