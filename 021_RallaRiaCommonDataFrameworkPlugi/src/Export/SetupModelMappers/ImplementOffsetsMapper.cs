/*
 * Assembles card-model implement offsets by handing each part to a specialised mapper. The
 * reference point mapper handles the control point and the rear connection point, and the receiver
 * point mapper handles the receiver point. The variable-number mapper handles front offset,
 * implement length and the vertical cutting-edge offset. Apart from a null check, this class adds
 * no logic, so conversions such as the left-side sign change live in the delegated mappers.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public class ImplementOffsetsMapper : IImplementOffsetsMapper
    {
        private readonly IReferencePointMapper _referencePointMapper;
        private readonly IImplementOffsetReceiverPointMapper _implementOffsetReceiverPointMapper;
        private readonly IVariableNumberRepresentationMapper _variableNumberRepresentationMapper;

        /// <summary>
        /// The default chain creates fresh collaborators, including a receiver point mapper that
        /// builds its own defaults.
        /// </summary>
        public ImplementOffsetsMapper()
            : this(new ReferencePointMapper(), new ImplementOffsetReceiverPointMapper(),
                new VariableNumberRepresentationMapper())
        {
        }

        public ImplementOffsetsMapper(IReferencePointMapper referencePointMapper, IImplementOffsetReceiverPointMapper implementOffsetReceiverPointMapper,
            IVariableNumberRepresentationMapper variableNumberRepresentationMapper)
        {
            _referencePointMapper = referencePointMapper;
            _implementOffsetReceiverPointMapper = implementOffsetReceiverPointMapper;
            _variableNumberRepresentationMapper = variableNumberRepresentationMapper;
        }


        public CardModel.SetupModel.ImplementOffsets Map(ObjectModel.Setup.ImplementOffsets implementOffsets)
        {
            // A null source returns null rather than an empty offsets object.
            if (implementOffsets == null)
            {
                return null;
            }

            // The source property VerticalCuttingEdgeToInGroundOffset feeds
            // _VerticalCuttingEdgeToGroundOffset, even though the names differ.
            return new CardModel.SetupModel.ImplementOffsets
            {
                ControlPoint = _referencePointMapper.Map(implementOffsets.ControlPoint),
                RearConnectionPointOffset = _referencePointMapper.Map(implementOffsets.RearConnectionPointOffset),
                ReceiverPoint = _implementOffsetReceiverPointMapper.Map(implementOffsets.ReceiverPoint),
                _FrontOffset = _variableNumberRepresentationMapper.Map(implementOffsets.FrontOffset),
                _ImplementLength = _variableNumberRepresentationMapper.Map(implementOffsets.ImplementLength),
                _VerticalCuttingEdgeToGroundOffset = _variableNumberRepresentationMapper.Map(implementOffsets.VerticalCuttingEdgeToInGroundOffset)
            };

        }
    }
}
