/*
 * Maps a setup-model distance to a card-model one whose only populated member is _Width, converted
 * by the injected IVariableNumberRepresentationMapper; the parameterless constructor supplies a
 * VariableNumberRepresentationMapper.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    using RallaRia.CommonDataFramework.ObjectModel.Setup;
    using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

    public class DistanceMapper : IDistanceMapper
    {
        private readonly IVariableNumberRepresentationMapper _variableNumberRepresentationMapper;

        public DistanceMapper() : this(new VariableNumberRepresentationMapper())
        {
        }

        public DistanceMapper(IVariableNumberRepresentationMapper variableNumberRepresentationMapper)
        {
            _variableNumberRepresentationMapper = variableNumberRepresentationMapper;
        }

        public CardModel.SetupModel.Distance Map(ObjectModel.Setup.Distance comDistance)
        {
            // Null input short-circuits to null, so the width mapper is only called for an
            // existing distance.
            if (comDistance == null)
                return null;

            return new CardModel.SetupModel.Distance
            {
                _Width = _variableNumberRepresentationMapper.Map(comDistance.Width)
            };
        }
    }
}
