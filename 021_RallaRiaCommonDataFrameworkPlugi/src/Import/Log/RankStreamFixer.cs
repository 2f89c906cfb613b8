/*
 * Pads a rank stream so it reaches as far in session time as a working data stream. When the
 * working data ends later, a filler rank item is made for each working data item after the rank's
 * last time. Each filler repeats the last rank item's position, attitude and state at the new
 * time, with zero distance traveled. Nothing changes when either stream is missing or empty, or
 * when the rank stream already reaches that far.
 */
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Converters;
using RallaRia.Representation.Generated;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
    public class RankStreamFixer : IRankStreamFixer
    {
        public void UpdateRankStream(RankStream rankStream, WorkingData workingData)
        {
            // Any null or empty input leaves the rank stream untouched, since the padding needs a
            // last item from both streams.
            if (rankStream == null || workingData == null || rankStream.DataItems == null || !rankStream.DataItems.Any() || workingData.Stream?.DataItems == null || !workingData.Stream.DataItems.Any())
            {
                return;
            }

            // Only the final items are compared, and they mark each stream's end only if the items
            // are in time order.
            var lastRankItem = rankStream.DataItems.Last();
            var lastWdItem = workingData.Stream.DataItems.Last();

            // Equal end times count as already covered, so no filler is added.
            if (lastRankItem.SessionElapsedTime >= lastWdItem.SessionElapsedTime)
            {
                return;
            }

            // Example: the rank ends at 10 s and the working data has items at 8, 11 and 12 s;
            // fillers are made at 11 and 12 s, both holding the rank's last Center, Left, Right
            // and other values, with distance 0. The query is lazy, so the fillers are rebuilt
            // each time DataItems is enumerated.
            var fillerItems = workingData.Stream.DataItems.Where(wd => wd.SessionElapsedTime > lastRankItem.SessionElapsedTime)
                                                            .Select(item => new RankItem(0)
                                                            {
                                                                SessionElapsedTime = item.SessionElapsedTime,
                                                                Center = lastRankItem.Center,
                                                                Elevation = lastRankItem.Elevation,
                                                                ImplementHeading = lastRankItem.ImplementHeading,
                                                                InReverse = lastRankItem.InReverse,
                                                                Left = lastRankItem.Left,
                                                                Pitch = lastRankItem.Pitch,
                                                                Reason = lastRankItem.Reason,
                                                                Right = lastRankItem.Right,
                                                                Roll = lastRankItem.Roll,
                                                                SequenceNumber = lastRankItem.SequenceNumber,
                                                                SignalType = lastRankItem.SignalType,
                                                                Speed = lastRankItem.Speed,
                                                                Distance = VariableNumberConverter.Convert(0, RepresentationInstanceList.vrDistanceTraveled, KnownUnitOfMeasures.MeterUom)
                                                            });
            // DataItems is replaced with a concatenation instead of being modified in place.
            rankStream.DataItems = rankStream.DataItems.Concat(fillerItems);
        }
    }
}
