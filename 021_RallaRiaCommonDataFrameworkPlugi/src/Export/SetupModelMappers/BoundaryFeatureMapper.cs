/*
 * Derives new boundary features from an existing one for export. Both public methods start from
 * the same field-by-field copy, which leaves the boundary type unset. CreateOffsetFeature then
 * assigns an offset boundary type and keeps the offset id. CreateDrivenFeature keeps the source's
 * type and clears the offset id. A null input returns null from either method.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public class BoundaryFeatureMapper : IBoundaryFeatureMapper
    {
        public BoundaryFeature CreateOffsetFeature(BoundaryFeature boundaryFeature)
        {
            if (boundaryFeature == null)
            {
                return null;
            }

            var offsetBoundaryFeature = CreateBoundaryFeature(boundaryFeature);
            // Cutting boundaries map to offsetCutting. Every other type, including offset types,
            // maps to offsetPassive.
            offsetBoundaryFeature.BoundaryType =
                (boundaryFeature.BoundaryType == BoundaryType.cutting)
                ? BoundaryType.offsetCutting
                : BoundaryType.offsetPassive;

            return offsetBoundaryFeature;
        }

        public BoundaryFeature CreateDrivenFeature(BoundaryFeature boundaryFeature)
        {
            if (boundaryFeature == null)
            {
                return null;
            }

            // The offset id is cleared in both the value and its Specified flag.
            // BoundaryAttributesMapper reads only the flag, so the driven feature exports a null
            // offsetid.
            var drivenFeature = CreateBoundaryFeature(boundaryFeature);
            drivenFeature.OffsetId = 0;
            drivenFeature.OffsetIdSpecified = false;
            drivenFeature.BoundaryType = boundaryFeature.BoundaryType;

            return drivenFeature;
        }

        /// <summary>
        /// The copy includes the Id but not the BoundaryType, so callers must set the type
        /// afterwards. The list properties are assigned by reference, so the copy shares the
        /// Datums, SignalTypes and LocationSources lists with the source.
        /// </summary>
        private static BoundaryFeature CreateBoundaryFeature(BoundaryFeature boundaryFeature)
        {
            return new BoundaryFeature
                       {
                           Id = boundaryFeature.Id,
                           IsPassable = boundaryFeature.IsPassable,
                           Name = boundaryFeature.Name,
                           ParentId = boundaryFeature.ParentId,
                           ParentIdSpecified = boundaryFeature.ParentIdSpecified,
                           OffsetId = boundaryFeature.OffsetId,
                           OffsetIdSpecified = boundaryFeature.OffsetIdSpecified,
                           HorizontalErrorEstimates = boundaryFeature.HorizontalErrorEstimates,
                           SignalTypes = boundaryFeature.SignalTypes,
                           LocationSources = boundaryFeature.LocationSources,
                           Datums = boundaryFeature.Datums,
                           MaxDistanceSnap = boundaryFeature.MaxDistanceSnap,
                           Active = boundaryFeature.Active,
                           CreationMethod = boundaryFeature.CreationMethod,
                           SimplificationAlgorithm= boundaryFeature.SimplificationAlgorithm
                       };
        }
    }
}
