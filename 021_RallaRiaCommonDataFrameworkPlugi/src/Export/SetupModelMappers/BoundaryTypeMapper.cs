/*
 * Translates each setup-model boundary type into the matching card-model type value. The two
 * non-driven headland types become the offset-generated names. Any value without a case raises
 * NotSupportedException, so nothing is returned silently for an unknown type.
 */
using System;
using RallaRia.CommonDataFramework.ObjectModel;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.GeoJson;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public class BoundaryTypeMapper : IBoundaryTypeMapper
    {
        public string Map(ObjectModel.Setup.BoundaryType boundaryType)
        {
            switch (boundaryType)
            {
                case ObjectModel.Setup.BoundaryType.DrivenExteriorHeadland:
                    return BoundaryType.DrivenExteriorHeadland;
                case ObjectModel.Setup.BoundaryType.DrivenInteriorHeadland:
                    return BoundaryType.DrivenInteriorHeadland;
                case ObjectModel.Setup.BoundaryType.Exterior:
                    return BoundaryType.Exterior;
                case ObjectModel.Setup.BoundaryType.Interior:
                    return BoundaryType.Interior;
                // The only renaming: non-driven exterior and interior headlands are written as
                // their offset-generated counterparts.
                case ObjectModel.Setup.BoundaryType.NonDrivenExteriorHeadland:
                    return BoundaryType.OffsetGeneratedExteriorHeadland;
                case ObjectModel.Setup.BoundaryType.NonDrivenInteriorHeadland:
                    return BoundaryType.OffsetGeneratedInteriorHeadland;
                // Any enum value without a case, including an integer cast to BoundaryType, ends
                // the export with an exception instead of yielding a default string.
                default:
                    throw new NotSupportedException("Boundary type not supported");
            }
        }
    }
}
