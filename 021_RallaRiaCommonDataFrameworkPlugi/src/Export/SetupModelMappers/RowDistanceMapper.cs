/*
 * Converts a setup-model row distance into a card-model one by running both its width and its
 * number of rows through the same variable-number representation mapper.
 */
using CommonDataFramework.ObjectModel.ObjectModelReferenceInterface.Export;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public class RowDistanceMapper:IRowDistanceMapper
    {
        private readonly IVariableNumberRepresentationMapper _variableNumberRepresentationMapper;

        /// <summary>
        /// The default constructor supplies a new VariableNumberRepresentationMapper.
        /// </summary>
        public RowDistanceMapper():this(new VariableNumberRepresentationMapper())
        {
        }

        public RowDistanceMapper(IVariableNumberRepresentationMapper variableNumberRepresentationMapper)
        {
            _variableNumberRepresentationMapper = variableNumberRepresentationMapper;
        }

        public RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel.RowDistance Map(RallaRia.CommonDataFramework.ObjectModel.Setup.RowDistance comRowDistance)
        {
            // A null row distance gives null; otherwise both fields are passed to the mapper
            // whatever each of them holds.
            if (comRowDistance == null) return null;
            return new CardModel.SetupModel.RowDistance
            {
                _Width = _variableNumberRepresentationMapper.Map(comRowDistance.Width),
                _NumberOfRows = _variableNumberRepresentationMapper.Map( comRowDistance.NumberOfRows)
            };
        }
    }
}
