/*
 * Declares one call that builds an ADAPT PivotGuidancePattern from a JOD.CircleTrack, with the
 * Catalog passed alongside.
 */
using AgGateway.ADAPT.ApplicationDataModel.ADM;
using AgGateway.ADAPT.ApplicationDataModel.Guidance;
using JOD = RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers {
    public interface IPivotGuidancePatternMapper {
        PivotGuidancePattern Map(JOD.CircleTrack circleTrack, Catalog catalog);
    }
}
