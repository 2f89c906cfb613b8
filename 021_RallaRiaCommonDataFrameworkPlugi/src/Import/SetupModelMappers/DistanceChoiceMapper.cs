/*
 * Converts a card-model distance choice into the common setup model's distance choice. It checks
 * the value's runtime type and hands it to either the row-distance mapper or the plain-distance
 * mapper given at construction.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using CDFComSetupModel = RallaRia.CommonDataFramework.ObjectModel.Setup;
using CDFGen4Mapper = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using RallaRia.CommonDataFramework.ObjectModel.ISOs;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public class DistanceChoiceMapper : IDistanceChoiceMapper
    {
        private readonly IRowDistanceMapper _rowDistanceMapper;
        private readonly IDistanceMapper _distanceMapper;

        /// <summary>
        /// The parameterless constructor wires in the default concrete mappers, while the other
        /// constructor lets callers supply their own.
        /// </summary>
        public DistanceChoiceMapper()
            : this (new RowDistanceMapper(), new DistanceMapper())
        {

        }
        public DistanceChoiceMapper(IRowDistanceMapper rowDistanceMapper, IDistanceMapper distanceMapper)
        {
            _rowDistanceMapper = rowDistanceMapper;
            _distanceMapper = distanceMapper;
        }

        public CDFComSetupModel.DistanceChoice Map(CDFGen4Mapper.DistanceChoice gen4DistanceChoice)
        {
            if (gen4DistanceChoice == null)
            {
                return null;
            }

            // RowDistance is tested first, and every other non-null value falls through to the
            // Distance cast below, which throws InvalidCastException if the value is not a
            // Distance.
            if (gen4DistanceChoice is CDFGen4Mapper.RowDistance)
            {
                return _rowDistanceMapper.Map((CDFGen4Mapper.RowDistance)gen4DistanceChoice);
            }

            return _distanceMapper.Map((CDFGen4Mapper.Distance)gen4DistanceChoice);
        }
    }
}
