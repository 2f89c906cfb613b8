/*
 * Declares conversion of one ADAPT shape point into a SpatialLocation of the log model.
 */
using RallaRia.CommonDataFramework.ObjectModel.Log;
using AdaptApplicationDataModel = AgGateway.ADAPT.ApplicationDataModel;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface ILocationMapper
    {
        SpatialLocation Map(AdaptApplicationDataModel.Shapes.Point point);
    }
}
