/*
 * Declares the factory that the rank, working data and working function mappers receive to create
 * Log streams for ranks, GPS, states, values and events.
 */
using LogModel = RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
    public interface IStreamFactory
    {
        /// <summary>
        /// The rank stream is tied to a single already built Rank, and the GPS id is nullable.
        /// </summary>
        LogModel.RankStream CreateRankStream(LogModel.Rank rank, uint? gpsId);
        LogModel.LocationStream CreateGpsStream(LogModel.GPS gps);
        LogModel.StateStream CreateStateStream(LogModel.ConsolidatedWorkingState workingState);
        /// <summary>
        /// Needs reference data and the crop input id map, unlike the speed variant below.
        /// </summary>
        LogModel.ValueStream CreateValueStream(LogModel.WorkingData workingData, ReferenceDataContext referenecDataContext,
            List<CropInputIDMapEntry> cropInputIdMapEntries);
        /// <summary>
        /// Has the same parameters as CreateRankStream, so the caller decides which of the two
        /// variants is used.
        /// </summary>
        LogModel.RankStream CreateRankStreamForGPS(LogModel.Rank rank, uint? gpsId);
        /// <summary>
        /// The speed value stream needs only the working data and an optional GPS id.
        /// </summary>
        LogModel.ValueStream CreateSpeedValueStream(LogModel.WorkingData workingData, uint? gpsId) ;

        /// <summary>
        /// The only member keyed by an int lead frame id, and it takes the whole
        /// ProtoSessionContext.
        /// </summary>
        LogModel.EventStream CreateEventStream(int leadFrameId, ProtoSessionContext protoSessionContext);
    }
}
