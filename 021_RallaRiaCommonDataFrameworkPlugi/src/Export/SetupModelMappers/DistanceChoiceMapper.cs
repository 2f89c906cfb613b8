/*
 * Picks the mapper for a distance choice by its runtime type. A row distance goes to the
 * row-distance mapper, and any other choice is cast to a plain distance for the distance mapper.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public class DistanceChoiceMapper : IDistanceChoiceMapper
    {
        private readonly IDistanceMapper _distanceMapper;
        private readonly IRowDistanceMapper _rowDistanceMapper;

        public DistanceChoiceMapper()
            : this(new DistanceMapper(), new RowDistanceMapper())
        {
        }

        public DistanceChoiceMapper(IDistanceMapper distanceMapper, IRowDistanceMapper rowDistanceMapper)
        {
            _distanceMapper = distanceMapper;
            _rowDistanceMapper = rowDistanceMapper;
        }

        public DistanceChoice Map(ObjectModel.Setup.DistanceChoice widthDistanceChoice)
        {
            if (widthDistanceChoice == null)
                return null;

            // The row-distance check comes first, before the cast to a plain distance, so row
            // distances never reach that cast.
            if (widthDistanceChoice is ObjectModel.Setup.RowDistance)
                return _rowDistanceMapper.Map((ObjectModel.Setup.RowDistance)widthDistanceChoice);

            return _distanceMapper.Map((ObjectModel.Setup.Distance)widthDistanceChoice);
        }
    }
}
