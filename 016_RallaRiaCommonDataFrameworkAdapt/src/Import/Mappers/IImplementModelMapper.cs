/*
 * Declares building an ImplementModel from an ADAPT device model plus an ImplementType chosen by
 * the caller.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using ADM = AgGateway.ADAPT.ApplicationDataModel;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IImplementModelMapper
    {
        ImplementModel Map(ADM.Equipment.DeviceModel implementModel, ImplementType implementType);
    }
}
