/*
 * Declares turning one ADAPT implement configuration into a single log Frame, with the catalog
 * passed alongside the configuration.
 */
using AgAdapt = AgGateway.ADAPT.ApplicationDataModel;
using RallaRia.CommonDataFramework.ObjectModel.Log;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IImplementFrameMapper
    {
        Frame Map(AgGateway.ADAPT.ApplicationDataModel.ADM.Catalog catalog, AgGateway.ADAPT.ApplicationDataModel.Equipment.ImplementConfiguration implementConfiguration);
    }
}
