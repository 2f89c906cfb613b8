/*
 * Builds a single rank for a frame from given working elements and data. Its local center comes
 * from the navigation reference, and its width comes from the frame's implement width. The spatial
 * processor then derives the rank's stream from the finished rank.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Log
{
    public class RankMapper : IRankMapper
    {
        private readonly IOffsetMapper _offsetMapper;
        private readonly ILogStreamSpatialProcessor _logStreamSpatialProcessor;

        public RankMapper(ILogStreamSpatialProcessor spatialProcessor)
            : this(new OffsetMapper(), spatialProcessor)
        {
        }

        public RankMapper(IOffsetMapper offsetMapper, ILogStreamSpatialProcessor logStreamSpatialProcessor)
        {
            _offsetMapper = offsetMapper;
            _logStreamSpatialProcessor = logStreamSpatialProcessor;
        }

        /// <summary>
        /// This iterator yields exactly one rank, and nothing, not even the stream lookup, runs
        /// until the result is enumerated.
        /// </summary>
        public IEnumerable<Rank> Map(INavigationReference navigationReference, Frame frame, IEnumerable<WorkingElement> workingElements, IEnumerable<WorkingData> workingData, ISetupModel setupModel)
        {
            // The navigation reference is cast so that the reference-point overload of the offset
            // mapper is chosen. An object that does not implement IEquipmentReferencePoint makes
            // the cast throw InvalidCastException.
            var rank = new Rank
            {
                WorkingElements = workingElements,
                LocalCenter = _offsetMapper.Map((IEquipmentReferencePoint)navigationReference, setupModel),
                Width = frame.ImplementWidth,
                WorkingData = workingData
            };
            // Stream is assigned only after the rank is built, since GetRankStream takes the whole
            // rank as its input.
            rank.Stream = _logStreamSpatialProcessor.GetRankStream(rank);
            yield return rank;
        }
    }
}
