/*
 * Builds the log streams (rank, state, GPS location, value, speed and event) for one set of
 * protobuf time-space chunks by passing the chunks to a mapper for each stream kind. Each Create
 * method returns a stream whose DataItems is a deferred iterator, so nothing is mapped until that
 * sequence is enumerated. The first enumeration of any stream makes LoadTimeSpaceChunks copy the
 * chunk source into a list, and later mapper calls on this factory reuse that list instead of
 * reading the source again. Enumerating a DataItems sequence twice runs its mapper twice.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.timespacechunks;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Extensions;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.References;
using EventStream = RallaRia.CommonDataFramework.ObjectModel.Log.EventStream;
using ValueStream = RallaRia.CommonDataFramework.ObjectModel.Log.ValueStream;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
    public class StreamFactory : IStreamFactory
    {
        /// <summary>
        /// The source as supplied; only LoadTimeSpaceChunks reads it.
        /// </summary>
        private readonly IEnumerable<ProtoTimeSpaceChunk> _timeSpaceChunks;
        /// <summary>
        /// Null until the first DataItems enumeration, then shared by every stream of this factory.
        /// </summary>
        private List<ProtoTimeSpaceChunk> _loadedTimeSpaceChunks;

        private readonly IRankItemMapper _rankItemMapper;
        private readonly ILocationItemMapper _locationItemMapper;
        private readonly IStateItemMapper _stateItemMapper;
        private readonly IValueItemMapper _valueItemMapper;
        private readonly ISpeedValueItemMapper _speedValueItemMapper;
        private readonly IEventItemMapper _eventItemMapper;

		/// <summary>
		/// Wires the default concrete mappers; the other constructor takes them from the caller so
		/// other implementations can be substituted.
		/// </summary>
		public StreamFactory(IEnumerable<ProtoTimeSpaceChunk> timeSpaceChunks) :
			this(timeSpaceChunks, new RankItemMapper(), new LocationItemMapper(), new StateItemMapper(), new ValueItemMapper(), new SpeedValueItemMapper(), new EventItemMapper())
		{
		}

		public StreamFactory(IEnumerable<ProtoTimeSpaceChunk> timeSpaceChunks, IRankItemMapper rankItemMapper, ILocationItemMapper locationItemMapper, IStateItemMapper stateItemMapper, IValueItemMapper valueItemMapper,  ISpeedValueItemMapper speedValueItemMapper, IEventItemMapper eventItemMapper)
		{
			_timeSpaceChunks = timeSpaceChunks;
			_rankItemMapper = rankItemMapper;
			_locationItemMapper = locationItemMapper;
			_stateItemMapper = stateItemMapper;
			_valueItemMapper = valueItemMapper;
			_speedValueItemMapper = speedValueItemMapper;
			_eventItemMapper = eventItemMapper;
		}

        public RankStream CreateRankStream(Rank rank, uint? gpsId)
        {
            return new RankStream
            {
                Id = (uint)rank.Id,
                DataItems = MapRankItems(rank, gpsId)
            };
        }

        public StateStream CreateStateStream(ConsolidatedWorkingState workingState)
        {
            return new StateStream
            {
                Id = (uint)workingState.Id,
                DataItems = MapStateItems(workingState)
            };
        }

        public LocationStream CreateGpsStream(GPS gps)
        {
            return new LocationStream
            {
                Id = (uint) gps.Id,
                DataItems = MapLocationItems(gps)
            };
        }

        public ValueStream CreateValueStream(WorkingData workingData, ReferenceDataContext referenceDataContext, List<CropInputIDMapEntry> cropInputIdMapEntries)
        {
			return new ValueStream
			{
				Id = (uint)workingData.Id,
				DataItems = MapValueItems(workingData, referenceDataContext, cropInputIdMapEntries)
			};
        }

		/// <summary>
		/// Being an iterator, this method delays LoadTimeSpaceChunks until the first enumeration
		/// instead of running it in CreateValueStream; the other Map wrappers below work the same
		/// way.
		/// </summary>
		private IEnumerable<ValueItem> MapValueItems(WorkingData workingData, ReferenceDataContext referenceDataContext, List<CropInputIDMapEntry> cropInputIdMapEntries)
		{
			LoadTimeSpaceChunks();
			foreach (var valueItem in _valueItemMapper.Map(workingData, _loadedTimeSpaceChunks, referenceDataContext, cropInputIdMapEntries))
			{
				yield return valueItem;
			}
		}

		public ValueStream CreateSpeedValueStream(WorkingData workingData, uint? gpsId)
        {
            return new ValueStream
            {
                Id = (uint)workingData.Id,
                DataItems = MapSpeedValueItems(workingData, gpsId)
            };
        }

        private IEnumerable<ValueItem> MapSpeedValueItems(WorkingData workingData, uint? gpsId)
        {
            LoadTimeSpaceChunks();
            foreach (var valueItem in _speedValueItemMapper.Map(workingData, _loadedTimeSpaceChunks, gpsId))
            {
                yield return valueItem;
            }
        }

        /// <summary>
        /// Any() starts enumerating DataItems, which loads the chunks and runs the event mapper up
        /// to its first item; a caller enumerating the returned stream runs the mapper again from
        /// the start. A null or empty item sequence returns null instead of an empty stream.
        /// </summary>
        public EventStream CreateEventStream(int leadFrameId, ProtoSessionContext protoSessionContext)
        {
            var eventStream = new EventStream
			{
			    Id = (uint)leadFrameId,
				DataItems = MapEventItems(protoSessionContext)
			};

			return eventStream.DataItems == null || !eventStream.DataItems.Any() ? null : eventStream;
        }

        private IEnumerable<EventItem>  MapEventItems(ProtoSessionContext protoSessionContext)
		{
			LoadTimeSpaceChunks();
			foreach (var item in _eventItemMapper.Map(_loadedTimeSpaceChunks, protoSessionContext))
			{
				yield return item;
			}
		}

		private IEnumerable<RankItem> MapRankItems(Rank rank, uint? gpsId)
		{
			LoadTimeSpaceChunks();
			foreach (var rankItem in _rankItemMapper.Map(rank, _loadedTimeSpaceChunks, gpsId))
			{
				yield return rankItem;
			}
		}

		/// <summary>
		/// Same as MapRankItems, but through the mapper's MapForGPS path; CreateRankStreamForGPS
		/// uses it.
		/// </summary>
		private IEnumerable<RankItem> MapRankItemsForGPS(Rank rank, uint? gpsId)
		{
			LoadTimeSpaceChunks();
			foreach (var rankItem in _rankItemMapper.MapForGPS(rank, _loadedTimeSpaceChunks, gpsId))
			{
				yield return rankItem;
			}
		}

		private IEnumerable<StateItem> MapStateItems(ConsolidatedWorkingState workingState)
		{
			LoadTimeSpaceChunks();
			foreach (var stateItem in _stateItemMapper.Map(workingState, _loadedTimeSpaceChunks))
			{
				yield return stateItem;
			}
		}

		private IEnumerable<LocationItem> MapLocationItems(GPS gps)
		{
			LoadTimeSpaceChunks();
			foreach (var locationItem in _locationItemMapper.Map(gps, _loadedTimeSpaceChunks))
			{
				yield return locationItem;
			}
		}

		/// <summary>
		/// Copies the source only while the cache is null, so the source is read once per factory
		/// and later changes to it are not seen.
		/// </summary>
		private void LoadTimeSpaceChunks()
		{
			if (_loadedTimeSpaceChunks == null)
			{
				_loadedTimeSpaceChunks = _timeSpaceChunks.ToList();
			}
		}

		/// <summary>
		/// Like CreateRankStream, except that the items come from MapRankItemsForGPS.
		/// </summary>
		public RankStream CreateRankStreamForGPS(Rank rank, uint? gpsId)
		{
			return new RankStream
			{
				Id = (uint)rank.Id,
				DataItems = MapRankItemsForGPS(rank, gpsId)
			};
		}
    }
}
