/*
 * Picks the lateral offset type for a receiver offset. An explicit type wins; otherwise the type
 * is derived from the sign of the offset's SourceValue.
 */
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public class LateralOffsetTypeMapper : ILateralOffsetTypeMapper
    {
        public DefinedTypeValue Map(VariableNumber lateralOffset, DefinedTypeValue lateralOffsetType)
        {
            if (lateralOffsetType != null)
            {
                // The explicit type is returned unchanged even when it disagrees with the offset's
                // sign.
                return lateralOffsetType;
            }
            if (lateralOffset == null)
            {
                // With neither a type nor an offset there is nothing to derive, so the result is
                // null.
                return null;
            }
            // Positive values keep this default. For example, 1.2 gives right, 0 gives center and
            // -0.5 gives left.
            var offsetType = DefinedTypeEnumerationInstanceList.dtiLateralRight;
            if (lateralOffset.SourceValue == 0)
            {
                offsetType = DefinedTypeEnumerationInstanceList.dtiLateralCenter;
            }
            if (lateralOffset.SourceValue < 0)
            {
                offsetType = DefinedTypeEnumerationInstanceList.dtiLateralLeft;
            }

            return new DefinedTypeValue(RepresentationInstanceList.dtLateralOffsetType, offsetType);
        }
    }
}
