/*
 * Declares one call that produces an ADAPT MultiPolygon from a CDF.Boundary.
 */
using AgGateway.ADAPT.ApplicationDataModel.Shapes;
using CDF = RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers {
    public interface ISpatialDataMapper {
        MultiPolygon Map(CDF.Boundary boundary);
    }
}
