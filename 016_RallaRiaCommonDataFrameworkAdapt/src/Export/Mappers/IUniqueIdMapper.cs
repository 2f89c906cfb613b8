/*
 * Declares a generic call that turns an id of any type into a UniqueId.
 */
using AgGateway.ADAPT.ApplicationDataModel.Common;




namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers {
    public interface IUniqueIdMapper  {
        UniqueId Map<T>(T id);
    }
}
