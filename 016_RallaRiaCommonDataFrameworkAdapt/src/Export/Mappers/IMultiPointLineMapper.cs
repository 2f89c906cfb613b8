/*
 * Declares one call that turns a CDF.MultiPointLine into an ADAPT MultiPoint shape.
 */
using AgGateway.ADAPT.ApplicationDataModel.Shapes;
using CDF = RallaRia.CommonDataFramework.ObjectModel.Setup;


namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers {
    public interface IMultiPointLineMapper {
        MultiPoint Map(CDF.MultiPointLine multiPointLine);
    }
}
