/*
 * Declares turning one ADAPT machine configuration into a log Frame, with the catalog passed
 * alongside.
 */
using RallaRia.CommonDataFramework.ObjectModel.Log;
using ADM = AgGateway.ADAPT.ApplicationDataModel;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IMachineFrameMapper
    {
        Frame Map(ADM.ADM.Catalog catalog, ADM.Equipment.MachineConfiguration machineConfiguration);
    }
}
