/*
 * Declares one call that turns a list of ADAPT FieldBoundary objects into a list of JOD.Boundary,
 * with the Catalog passed first.
 */
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.FieldBoundaries;
using System.Collections.Generic;
using JOD = RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers { 
    public interface IBoundaryMapper {
        List<JOD.Boundary> Map(Catalog catalog, List<FieldBoundary> fieldBoundaries);
    }
}
