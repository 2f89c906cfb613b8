/*
 * Converts an ObjectModel setup Guidance into the card-model Guidance, handing tracks and track
 * sets to two separate mappers.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public class GuidanceMapper : IGuidanceMapper
    {
        private readonly ITracksMapper _tracksMapper;
        private readonly ITrackSetMapper _trackSetMapper;

        /// <summary>
        /// Uses the concrete TracksMapper and TrackSetMapper; the other constructor lets callers
        /// supply their own.
        /// </summary>
        public GuidanceMapper()
            : this(new TracksMapper(), new TrackSetMapper())
        {
        }

        public GuidanceMapper(ITracksMapper tracksMapper, ITrackSetMapper trackSetMapper)  
        {
            _tracksMapper = tracksMapper;
            _trackSetMapper = trackSetMapper;  
        }

        /// <summary>
        /// A null input gives null. The tracks mapper gets the whole guidance plus cardPath, but
        /// the track set mapper gets only TrackSets.
        /// </summary>
        public Guidance Map(ObjectModel.Setup.Guidance comGuidance, string cardPath)
        {
            if (comGuidance == null)
                return null;
            
            return new Guidance()
            {
                Tracks = _tracksMapper.Map(comGuidance, cardPath),
                TrackSet = _trackSetMapper.Map(comGuidance.TrackSets)
            };
        }
    }
}
