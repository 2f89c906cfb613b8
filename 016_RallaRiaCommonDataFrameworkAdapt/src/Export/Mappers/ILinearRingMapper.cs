/*
 * Declares mapping of Setup MultiPoint values, reached through the CDF alias, to ADAPT LinearRing
 * objects, either singly or as a list.
 */
using AgGateway.ADAPT.ApplicationDataModel.Shapes;
using System.Collections.Generic;
using CDF = RallaRia.CommonDataFramework.ObjectModel.Setup;




namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers {
    public interface ILinearRingMapper {
        List<LinearRing> Map(List<CDF.MultiPoint> mulitPoints); 
        LinearRing Map(CDF.MultiPoint multiPoint);
    }
}
