/*
 * Converts a list of card-model track sets into setup-model track sets, each built as a unique
 * named entity plus its ordered track references.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public class TrackSetMapper : ITrackSetMapper
    {
        private readonly IUniqueNamedEntityMapper _uniqueNamedEntityMapper;

        public TrackSetMapper() : this(new UniqueNamedEntityMapper())
        {
        }

        public TrackSetMapper(IUniqueNamedEntityMapper uniqueNamedEntityMapper)
        {
            _uniqueNamedEntityMapper = uniqueNamedEntityMapper;
        }

        public List<ObjectModel.Setup.TrackSet> Map(List<CardModel.SetupModel.TrackSet> gen4TrackSets)
        {
            // Null entries are skipped and a null input list yields an empty list, so callers
            // never receive null.
            var trackSets =
                gen4TrackSets?.Where(x => x != null).Select(Map).ToList();

            return trackSets ?? new List<ObjectModel.Setup.TrackSet>();
        }

        private ObjectModel.Setup.TrackSet Map(CardModel.SetupModel.TrackSet gen4TrackSet)
        {
            var trackSet = _uniqueNamedEntityMapper.Map<ObjectModel.Setup.TrackSet>(gen4TrackSet);
            // OrderedTracks receives the source's OrderedTrackRef value as is, with no conversion.
            trackSet.OrderedTracks = gen4TrackSet.OrderedTrackRef;
            return trackSet;
        }
    }
}
