/*
 * Declares building working element items for one ADAPT spatial record from device element uses,
 * working data, products and equipment configuration ids, with documents, catalog, a start time
 * and an int depth supplied by each caller.
 */
using ADM = AgGateway.ADAPT.ApplicationDataModel;
using System;
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IWorkingElementItemMapper
    {
        List<WorkingElementItem> Map(ADM.ADM.Documents documents,
            ADM.LoggedData.SpatialRecord spatialRecord,
            List<ADM.Equipment.DeviceElementUse> deviceElementUses,
            DateTime startTime,
            ADM.ADM.Catalog catalog, IEnumerable<ADM.LoggedData.WorkingData> adaptWorkingData,
            Products products,
            List<int> equipmentConfigurationIds,
            int depth
            );
    }
}
