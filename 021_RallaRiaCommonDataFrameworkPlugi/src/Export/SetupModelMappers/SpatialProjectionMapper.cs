/*
 * Converts a setup-model spatial projection into its card-model counterpart and fills in defaults,
 * so the output always has an elevation reference point and a projection type. Map builds the
 * result. It passes the elevation to the variable-number mapper and the projection type to
 * GetProjectionType, which in turn uses the defined-value mapper. Both mappers are injected, or
 * the parameterless constructor creates them.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public class SpatialProjectionMapper : ISpatialProjectionMapper
    {
        private readonly IDefinedValueRepresentationMapper           _definedValueRepresentationMapper;

        private readonly IVariableNumberRepresentationMapper _variableNumberRepresentationMapper;

        public SpatialProjectionMapper()
            : this(new DefinedValueRepresentationMapper(), new VariableNumberRepresentationMapper())
        {
        }

        public SpatialProjectionMapper(IDefinedValueRepresentationMapper definedValueRepresentationMapper, IVariableNumberRepresentationMapper variableNumberRepresentationMapper)
        {
            _definedValueRepresentationMapper  = definedValueRepresentationMapper;
            _variableNumberRepresentationMapper = variableNumberRepresentationMapper;
        }

        /// <summary>
        /// A null input is accepted. The null-conditional reads fall back to a VariableNumber
        /// elevation of 0 metres, and GetProjectionType picks its default.
        /// </summary>
        public CardModel.SetupModel.SpatialProjection Map(RallaRia.CommonDataFramework.ObjectModel.Setup.SpatialProjection comSpatialProjection)
        {
            var gen4SpatialProjection = new CardModel.SetupModel.SpatialProjection()
                {
                    _ElevationReferencePoint = _variableNumberRepresentationMapper.Map
                    (comSpatialProjection?.ElevationReferencePoint ?? new VariableNumber(RepresentationInstanceList.vrElevation, KnownUnitOfMeasures.MeterUom, 0)),
                    _ProjectionType = GetProjectionType(comSpatialProjection)
                };

            return gen4SpatialProjection;
        }

        private CardModel.SetupModel.DefinedValueRepresentation GetProjectionType(RallaRia.CommonDataFramework.ObjectModel.Setup.SpatialProjection comSpatialProjection)
        {
            // The given projection type is mapped only when it carries an enumeration member. A
            // null projection, a null type, or a type with no member all fall through to the fixed
            // default below.
            if (comSpatialProjection?.ProjectionType?.EnumerationMember != null)
            {
                return _definedValueRepresentationMapper.Map(comSpatialProjection?.ProjectionType);
            }

            var definedASABEProjectionType = new DefinedTypeValue(RepresentationInstanceList.dtProjectionType, DefinedTypeEnumerationInstanceList.dtiProjectionWelvelia);

            return _definedValueRepresentationMapper.Map(definedASABEProjectionType);
        }
    }
}
