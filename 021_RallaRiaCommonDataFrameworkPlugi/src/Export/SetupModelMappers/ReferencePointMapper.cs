/*
 * Converts a setup-model reference point into its card-model form. The inline offset goes through
 * the variable-number mapper. The lateral offset type is derived from the offset together with its
 * type and is then mapped as a defined value. The lateral offset itself is written with a sign
 * that marks its side.
 */
using System;
using CommonDataFramework.ObjectModel.ObjectModelReferenceInterface.Export;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public class ReferencePointMapper:IReferencePointMapper
    {
        private readonly IVariableNumberRepresentationMapper _variableNumberRepresentationMapper;
        private readonly IDefinedValueRepresentationMapper _definedValueRepresentationMapper;
        private readonly ILateralOffsetTypeMapper _lateralOffsetTypeMapper;

        public ReferencePointMapper()
            :this(new VariableNumberRepresentationMapper(), new DefinedValueRepresentationMapper(), new LateralOffsetTypeMapper())
        {
        }

        public ReferencePointMapper(IVariableNumberRepresentationMapper variableNumberRepresentationMapper, IDefinedValueRepresentationMapper definedValueRepresentationMapper, ILateralOffsetTypeMapper lateralOffsetTypeMapper)
        {
            _variableNumberRepresentationMapper = variableNumberRepresentationMapper;
            _definedValueRepresentationMapper = definedValueRepresentationMapper;
            _lateralOffsetTypeMapper = lateralOffsetTypeMapper;
        }

        public RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel.ReferencePoint Map(RallaRia.CommonDataFramework.ObjectModel.Setup.ReferencePoint referencePoint)
        {
            // A null point maps to null before any sub-mapper is called.
            if (referencePoint == null) return null;

            // The type representation is built from the offset as it was received, before the sign
            // adjustment below changes SourceValue.
            var basicRepresentation = _lateralOffsetTypeMapper.Map(referencePoint.LateralOffset, referencePoint.LateralOffsetType);

            var referencePointProto = new CardModel.SetupModel.ReferencePoint
            {
                _InlineOffset = _variableNumberRepresentationMapper.Map(referencePoint.InlineOffset),
                _LateralOffsetType = _definedValueRepresentationMapper.Map(basicRepresentation)
            };

            // When there is no lateral offset, the result carries only the inline offset and the
            // type, and _LateralOffset stays unset.
            if (referencePoint.LateralOffset == null) return referencePointProto;

            var originalVnConvertedToM = referencePoint.LateralOffset;
            // When the type is lateral-left, the magnitude is forced negative, so 0.3 and -0.3
            // both become -0.3; any other type, or a missing one, leaves the sign as given.
            if (null != referencePoint.LateralOffsetType && referencePoint.LateralOffsetType.EnumerationMember == DefinedTypeEnumerationInstanceList.dtiLateralLeft)
            {
                originalVnConvertedToM.SourceValue = Math.Abs(referencePoint.LateralOffset.SourceValue) * -1;
            }

            referencePointProto._LateralOffset = _variableNumberRepresentationMapper.Map(originalVnConvertedToM);

            return referencePointProto;
        }
    }
}
