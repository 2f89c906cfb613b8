/*
 * Supplies a lateral offset type for card-model data. An explicit type with a non-empty Value is
 * returned unchanged; otherwise one is derived from the sign of the numeric offset.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using RallaRia.Representation.RepresentationSystem;
using DefinedValueRepresentation = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel.DefinedValueRepresentation;
using VariableNumberRepresentation = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel.VariableNumberRepresentation;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public class LateralOffsetTypeMapper : ILateralOffsetTypeMapper
    {
        public DefinedValueRepresentation Map(DefinedValueRepresentation lateralOffsetType, VariableNumberRepresentation lateralOffset)
        {
            if (lateralOffsetType != null && !string.IsNullOrEmpty(lateralOffsetType.Value))
            {
                return lateralOffsetType;
            }
            // With neither a usable type nor an offset there is nothing to derive from, so null is
            // returned.
            if (lateralOffset == null || null == lateralOffset.Value)
            {
                return null;
            }
            double offset = lateralOffset.Value;
            EnumerationMember direction = DefinedTypeEnumerationInstanceList.dtiLateralRight;
            if (offset < 0.0)
            {
                direction = DefinedTypeEnumerationInstanceList.dtiLateralLeft;
            }
            // This check comes after the negative test, so zero wins. For example, -0.5 gives
            // left, 1.2 gives right, and 0.0 or -0.0 (which is not less than zero) gives center.
            if (offset == 0.0)
            {
                direction = DefinedTypeEnumerationInstanceList.dtiLateralCenter;
            }
            return new DefinedValueRepresentation
            {
                Value = direction.DomainId,
                Representation = RepresentationInstanceList.dtLateralOffsetType.DomainId
            };
        }
    }
}
