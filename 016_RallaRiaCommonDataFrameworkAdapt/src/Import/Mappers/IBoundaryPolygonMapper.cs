/*
 * Declares one call that builds a JOD.Polygon from an ADAPT FieldBoundary and a list of
 * JOD.BoundaryFeature objects.
 */
using AgGateway.ADAPT.ApplicationDataModel.FieldBoundaries;
using System.Collections.Generic;
using JOD = RallaRia.CommonDataFramework.ObjectModel.Setup;




namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers {
    public interface IBoundaryPolygonMapper {
        JOD.Polygon Map(FieldBoundary fieldBoundary, List<JOD.BoundaryFeature> boundaryFeatures);
    }
}
