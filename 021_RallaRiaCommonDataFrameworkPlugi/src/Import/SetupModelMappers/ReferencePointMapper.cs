/*
 * Converts a protobuf reference point into the common model's inline offset, lateral offset and
 * lateral offset type. The offsets go through the variable number mapper. The lateral offset type
 * is resolved in two steps: the lateral offset type mapper combines the raw type with the lateral
 * offset, and the defined value mapper then turns that result into the common representation.
 */
using ComSetupModel = RallaRia.CommonDataFramework.ObjectModel.Setup;
using Gen4 = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public class ReferencePointMapper : IReferencePointMapper
    {
        private readonly IVariableNumberRepresentationMapper _variableNumberRepresentationMapper;
        private readonly IDefinedValueRepresentationMapper _definedValueRepresentationMapper;
        private readonly ILateralOffsetTypeMapper _lateralOffsetTypeMapper;

        public ReferencePointMapper() : this(new VariableNumberRepresentationMapper(), 
            new DefinedValueRepresentationMapper(), new LateralOffsetTypeMapper())
        {

        }

        public ReferencePointMapper(IVariableNumberRepresentationMapper variableNumberRepresentationMapper, 
            IDefinedValueRepresentationMapper definedValueRepresentationMapper, 
            ILateralOffsetTypeMapper lateralOffsetTypeMapper)
        {
            _variableNumberRepresentationMapper = variableNumberRepresentationMapper;
            _definedValueRepresentationMapper = definedValueRepresentationMapper;
            _lateralOffsetTypeMapper = lateralOffsetTypeMapper;
        }

        public ComSetupModel.ReferencePoint Map(Gen4.ReferencePoint gen4ReferencePoint)
        {
            // Null input yields null before any sub-mapper is called.
            if (gen4ReferencePoint == null)
            {
                return null;
            }

            // The lateral offset is passed in along with the type because the type mapper takes
            // both. The same _LateralOffset value is also mapped on its own below.
            var gen4LateralOffsetType = _lateralOffsetTypeMapper.Map(gen4ReferencePoint._LateralOffsetType, gen4ReferencePoint._LateralOffset);


            return new ComSetupModel.ReferencePoint
            {
                InlineOffset = _variableNumberRepresentationMapper.Map(gen4ReferencePoint._InlineOffset),
                LateralOffset = _variableNumberRepresentationMapper.Map(gen4ReferencePoint._LateralOffset),
                LateralOffsetType = _definedValueRepresentationMapper.Map(gen4LateralOffsetType)
            };
        }
    }
}
