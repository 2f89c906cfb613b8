/*
 * Turns the latitude/longitude streams in protobuf time-space chunks into a lazily produced
 * sequence of speed ValueItems for one WorkingData. Map deserializes each chunk's streams blob,
 * MapSpeedValueItemsForBlob picks one lat/lon stream from it, and MapSpeedValueItemsForStream
 * walks that stream's time and speed deltas, building each item through CreateSpeedValueItem.
 * Times are the chunk's offset from session start plus the running sum of millisecond deltas, and
 * speeds are scaled integers divided by the working data's scale factor and rounded to ten
 * decimals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using ProtoBuf;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.timespacechunks;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Serializers;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Converters;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.References;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.Representation.UnitSystem;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Serializers.Converters;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
    public class SpeedValueItemMapper : ISpeedValueItemMapper
   {
    		/// <summary>
    		/// Being an iterator, this looks up the unit of measure and deserializes chunks only
    		/// when enumeration starts, one chunk at a time.
    		/// </summary>
    		public IEnumerable<ValueItem> Map(WorkingData workingData, IEnumerable<ProtoTimeSpaceChunk> timeSpaceChunks, uint? gpsId)
		{
			// Despite its name, this flag is false only while the first chunk is processed and is
			// passed on as hasPreviousChunk, so only the first chunk emits its start speed.
			var firstChunk = false;
			UnitOfMeasure unitOfMeasure = UnitSystemManager.Instance.UnitOfMeasures[workingData.Uom];
			var variableRepresentation = workingData.Representation as VariableRepresentation;

			foreach (ProtoTimeSpaceChunk currentChunk in timeSpaceChunks)
			{
				ProtoStreamsBlob currentBlob = ProtobufSerializer.Deserialize<ProtoStreamsBlob>(currentChunk.streams_blob);

				foreach (var speedValueItem in MapSpeedValueItemsForBlob(currentBlob, workingData, currentChunk, firstChunk, gpsId, variableRepresentation, unitOfMeasure))
				{
					yield return speedValueItem;
				}

				firstChunk = true;
			}
		}

		/// <summary>
		/// When gpsId is given, the chosen stream is the one whose id matches it, whatever its
		/// type; an index of -1 leaves the blob without items.
		/// </summary>
		private IEnumerable<ValueItem> MapSpeedValueItemsForBlob(ProtoStreamsBlob blob, WorkingData workingData, ProtoTimeSpaceChunk currentChunk, bool hasPreviousChunk, uint? gpsId, VariableRepresentation variableRepresentation, UnitOfMeasure unitOfMeasure)
		{
			var firstLatLonIndex = blob.stream_type.IndexOf(blob.stream_type.FirstOrDefault(b => b == E_STREAM_TYPE.ES_LAT_LON_STREAM));

			if(gpsId != null)
			{
				var gpsBlobIndex = blob.stream_id.FirstOrDefault(b => b == gpsId.Value);
				firstLatLonIndex = blob.stream_id.IndexOf(gpsBlobIndex);
			}	
			
			if (firstLatLonIndex != -1)
			{
				var latLonStream = ProtobufSerializer.Deserialize<LatLonStream>(blob.data_byte_array[firstLatLonIndex]);

				foreach (var speedValueItem in MapSpeedValueItemsForStream(latLonStream, workingData, currentChunk, hasPreviousChunk, variableRepresentation, unitOfMeasure))
				{
					yield return speedValueItem;
				}
			}
		}

		/// <summary>
		/// Each chunk restarts its running speed from its own start speed (0 when absent), even
		/// when no start item is emitted. The speed deltas are read at the same index as
		/// time_delta_ms, so both lists must be equally long.
		/// </summary>
		private IEnumerable<ValueItem> MapSpeedValueItemsForStream(LatLonStream latLonStream, WorkingData workingData, ProtoTimeSpaceChunk currentChunk, bool hasPreviousChunk, VariableRepresentation variableRepresentation, UnitOfMeasure unitOfMeasure)
		{
			double scaleFactor = workingData.ScaleFactor;

			long cumulativeTime = currentChunk.delta_time_from_session_start.GetValueOrDefault();
			var isFirstDeltaAdded = false;
			var cumulativeValue = latLonStream.start_speed_m_per_sec_scale1E3.GetValueOrDefault() / scaleFactor;

			if (!hasPreviousChunk)
			{
				if (latLonStream.start_speed_m_per_sec_scale1E3.HasValue)
				{
					// A negative first delta places the start sample before the chunk time, so the
					// start item is shifted back by it, and the loop below does not add it again.
					if (latLonStream.time_delta_ms.Count > 0 && latLonStream.time_delta_ms[0] < 0)
					{
						cumulativeTime += latLonStream.time_delta_ms[0];
						isFirstDeltaAdded = true;
					}

					cumulativeValue = RoundToEpsilon(cumulativeValue);
					yield return CreateSpeedValueItem(cumulativeTime, cumulativeValue, workingData, variableRepresentation, unitOfMeasure);
				}
			}

			// With chunk time 10000, start speed 2500, scale factor 1000, time deltas [500, 1000]
			// and speed deltas [100, -300], the items are (10000, 2.5), (10500, 2.6) and (11500,
			// 2.3).
			for (var i = 0; i < latLonStream.time_delta_ms.Count; i++)
			{
				if (!isFirstDeltaAdded || i > 0)
				{
					cumulativeTime += latLonStream.time_delta_ms[i];
				}
				// For the total quantity applied volume representation, each delta is taken as the
				// whole value instead of being added to the running sum.
				if (RepresentationIsTotalQuantityAppliedVolume(workingData.Representation))
				{
					cumulativeValue = latLonStream.speed_delta_m_per_sec_scale1E3[i] / scaleFactor;
				}
				else
				{
					cumulativeValue += latLonStream.speed_delta_m_per_sec_scale1E3[i] / scaleFactor;
				}

				cumulativeValue = RoundToEpsilon(cumulativeValue);
				yield return CreateSpeedValueItem(cumulativeTime, cumulativeValue, workingData, variableRepresentation, unitOfMeasure);
			}
		}
		/// <summary>
		/// Every caller here passes a non-null value, so DefinedValue is always set; the elapsed
		/// time is narrowed to int.
		/// </summary>
		private ValueItem CreateSpeedValueItem(long cumulativeTime, double? cumulativeValue, WorkingData workingData, VariableRepresentation variableRepresentation, UnitOfMeasure unitOfMeasure)
		{
			var item = new ValueItem(0) 
			{
				WorkingDataId = workingData.Id
			};

			item.SessionElapsedTime = (int)cumulativeTime;
			item.VariableNumber = VariableNumberConverter.Convert(cumulativeValue, variableRepresentation, unitOfMeasure);
			item.DefinedValue = cumulativeValue == null ? null : DefinedTypeValueConverter.Convert(
				workingData.Representation,
				cumulativeValue.Value);

			return item;
		}
        /// <summary>
        /// Rounding through decimal turns sums like 0.30000000000000004 into 0.3; Convert.ToDecimal
        /// throws OverflowException for NaN, infinities or values beyond decimal's range.
        /// </summary>
        private static double RoundToEpsilon(double value)
        {
            return System.Convert.ToDouble(Decimal.Round(System.Convert.ToDecimal(value), 10));
        }

        /// <summary>
        /// Matches on DomainId; a null representation is never a match.
        /// </summary>
        private bool RepresentationIsTotalQuantityAppliedVolume(RallaRia.Representation.RepresentationSystem.Representation representation)
        {
            return representation != null && representation.DomainId == RepresentationInstanceList.vrTotalQuantityAppliedVolume.DomainId;
        }
   }
}
