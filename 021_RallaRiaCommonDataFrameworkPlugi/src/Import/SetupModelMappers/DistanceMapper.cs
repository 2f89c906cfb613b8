/*
 * Converts a card-model distance into an object-model Distance. Only the width is carried over,
 * through the variable number representation mapper.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using CardModelDistance = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel.Distance;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public class DistanceMapper : IDistanceMapper
    {
        private readonly IVariableNumberRepresentationMapper _variableNumberRepresentationMapper;

        /// <summary>
        /// Without arguments, the mapper uses a new VariableNumberRepresentationMapper; the other
        /// constructor accepts a substitute.
        /// </summary>
        public DistanceMapper() : this(new VariableNumberRepresentationMapper())
        {
        }

        public DistanceMapper(IVariableNumberRepresentationMapper variableNumberRepresentationMapper)
        {
            _variableNumberRepresentationMapper = variableNumberRepresentationMapper;
        }

        public Distance Map(CardModelDistance gen4Distance)
        {
            if (gen4Distance == null)
            {
                return null;
            }
            
            // A null distance gives null. Otherwise a Distance is always created, and it holds
            // whatever the number mapper returns for _Width.
            return new Distance
            {
                Width = _variableNumberRepresentationMapper.Map(gen4Distance._Width)
            };
        }
    }
}
