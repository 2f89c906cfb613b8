/*
 * Declares one call that takes a Guidance object and the Catalog and returns a list of ADAPT
 * GuidanceGroup objects.
 */
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Guidance;
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers {
    public interface IGuidanceGroupMapper {
        List<GuidanceGroup> Map(Guidance guidance, Catalog catalog);
    }
}
