/*
 * Declares mapping of CDF.Point values to ADAPT Point objects, for either one point or a whole
 * list.
 */
using AgGateway.ADAPT.ApplicationDataModel.Shapes;
using System.Collections.Generic;
using CDF = RallaRia.CommonDataFramework.ObjectModel.Setup;



namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers {
    public interface IPointMapper {
        List<Point> Map(List<CDF.Point> cdfPoints);

        Point Map(CDF.Point cdfPoints);
    }
}
