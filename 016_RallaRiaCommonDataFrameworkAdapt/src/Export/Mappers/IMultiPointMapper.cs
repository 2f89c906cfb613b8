/*
 * Declares one call that turns a Setup MultiPoint, reached through the CDF alias, into an ADAPT
 * MultiPoint.
 */
using AgGateway.ADAPT.ApplicationDataModel.Shapes;
using CDF = RallaRia.CommonDataFramework.ObjectModel.Setup;




namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers {
    public interface IMultiPointMapper {
        MultiPoint Map(CDF.MultiPoint multiPoint);
    }
}
