/*
 * Declares one call that returns a list of ADAPT InteriorBoundaryAttribute objects from a Boundary
 * together with a FieldBoundary.
 */
using AgGateway.ADAPT.ApplicationDataModel.FieldBoundaries;
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;


namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers {
    public interface IInteriorBoundaryAttributeMapper {
        List<InteriorBoundaryAttribute> Map(Boundary boundary, FieldBoundary fieldBoundary);
    }
}
