/*
 * Converts a protobuf row distance into the common model by passing its number of rows and its
 * width separately through the variable number representation mapper. A null row distance maps to
 * null.
 */
using Gen4 = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using Common = RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public class RowDistanceMapper : IRowDistanceMapper
    {
        private readonly IVariableNumberRepresentationMapper _variableNumberRepresentationMapper;

        public RowDistanceMapper() : this(new VariableNumberRepresentationMapper())
        {
        }

        public RowDistanceMapper(IVariableNumberRepresentationMapper variableNumberRepresentationMapper)
        {
            _variableNumberRepresentationMapper = variableNumberRepresentationMapper;
        }

        public Common.RowDistance Map(Gen4.RowDistance gen4RowDistance)
        {
            if (gen4RowDistance == null)
            {
                return null;
            }

            // Both values go through the same mapper, so any change to how variable numbers are
            // converted affects row count and width alike.
            return new Common.RowDistance
            {
                NumberOfRows = _variableNumberRepresentationMapper.Map(gen4RowDistance._NumberOfRows),
                Width = _variableNumberRepresentationMapper.Map(gen4RowDistance._Width)
            };
        }
    }
}
