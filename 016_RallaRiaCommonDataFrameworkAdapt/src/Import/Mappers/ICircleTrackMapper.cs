/*
 * Declares one call that turns a list of ADAPT PivotGuidancePattern objects into CircleTrack
 * objects, given the Catalog and a list of Field objects.
 */
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Guidance;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers {
    public interface ICircleTrackMapper {

        List<CircleTrack> Map(List<PivotGuidancePattern> pivotGuidancePatterns, Catalog catalog, List<Field> fields);
    }
}
