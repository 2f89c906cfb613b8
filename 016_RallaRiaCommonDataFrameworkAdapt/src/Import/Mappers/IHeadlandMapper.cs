/*
 * Declares deriving headland offsets from an ADAPT field boundary, together with its boundary
 * features and an already built polygon.
 */
using ADM = AgGateway.ADAPT.ApplicationDataModel;
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IHeadlandMapper
    {
        List<HeadlandOffsets> Map(ADM.FieldBoundaries.FieldBoundary fieldBoundary, List<BoundaryFeature> boundaryFeatures, Polygon polygon);
    }
}
