/*
 * Turns a list of setup-model track sets into card-model track sets. Each element goes through the
 * unique named entity mapper for its identity fields and name, and then gets its ordered track
 * references assigned. A null list yields an empty list.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public class TrackSetMapper: ITrackSetMapper
    {
        private readonly IUniqueNamedEntityMapper _uniqueNamedEntityMapper;

        public TrackSetMapper()
            : this(new UniqueNamedEntityMapper())
        {
        }

        public TrackSetMapper(IUniqueNamedEntityMapper uniqueNamedEntityMapper)
        {
            _uniqueNamedEntityMapper = uniqueNamedEntityMapper;
        }

        
        public List<ProtobufMappers.CardModel.SetupModel.TrackSet> Map( List<ObjectModel.Setup.TrackSet> comTrackSets)
        {
            // Elements for which the private Map returns null are dropped, so the output can be
            // shorter than the input but holds no null entries.
            return comTrackSets?.Select(Map).Where(x=>x != null).ToList() ?? new List<ProtobufMappers.CardModel.SetupModel.TrackSet>();
        }

        private ProtobufMappers.CardModel.SetupModel.TrackSet Map(ObjectModel.Setup.TrackSet comTrackSet)
        {
            var gen4TrackSet = _uniqueNamedEntityMapper.Map<ProtobufMappers.CardModel.SetupModel.TrackSet>(comTrackSet);
            if (gen4TrackSet == null)
            {
                return null;
            }

            gen4TrackSet.OrderedTrackRef = comTrackSet.OrderedTracks;
            return gen4TrackSet;
        }
    }
}
