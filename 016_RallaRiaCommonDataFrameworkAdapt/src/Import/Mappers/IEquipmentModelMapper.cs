/*
 * Declares building an EquipmentModel from one ADAPT equipment configuration group, given the
 * catalog and documents containers that accompany it in the imported data.
 */
using RallaRia.CommonDataFramework.ObjectModel.Log;
using AdaptApplicationDataModel = AgGateway.ADAPT.ApplicationDataModel;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IEquipmentModelMapper
    {
        EquipmentModel Map(AdaptApplicationDataModel.ADM.Catalog catalog, AdaptApplicationDataModel.ADM.Documents documents,
            AdaptApplicationDataModel.Equipment.EquipmentConfigurationGroup equipmentConfigurationGroup);
    }
}
