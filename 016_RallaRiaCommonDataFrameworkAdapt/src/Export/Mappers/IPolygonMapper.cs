/*
 * Declares two routes to an ADAPT MultiPolygon: from one CDF.Polygon, or from a list of
 * CDF.Geometry items.
 */
using System.Collections.Generic;
using AgGateway.ADAPT.ApplicationDataModel.Shapes;
using CDF = RallaRia.CommonDataFramework.ObjectModel.Setup;


namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers {
    public interface IPolygonMapper {
        MultiPolygon Map(CDF.Polygon polygon);
        MultiPolygon Map(List<CDF.Geometry> geometryCollection);
    }
}
