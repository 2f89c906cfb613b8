/*
 * Declares turning a list of ADAPT equipment configurations into a list of log frames, with the
 * catalog passed alongside them.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using AdaptApplicationDataModel = AgGateway.ADAPT.ApplicationDataModel;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IFrameMapper
    {
        List<Frame> Map(AdaptApplicationDataModel.ADM.Catalog catalog, List<AdaptApplicationDataModel.Equipment.EquipmentConfiguration> equipmentConfigurations);
    }
}
