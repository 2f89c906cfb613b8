/*
 * Declares one call that reads a whole ISetupModel and returns a list of ADAPT FieldBoundary
 * objects, with the Catalog passed alongside.
 */
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.FieldBoundaries;
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers {
    public interface IFieldBoundaryMapper {
        List<FieldBoundary> Map(ISetupModel setupModel, Catalog catalog);
    }
}
