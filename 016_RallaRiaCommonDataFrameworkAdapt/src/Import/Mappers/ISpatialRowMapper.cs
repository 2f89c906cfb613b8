/*
 * Declares conversion of a sequence of ADAPT spatial records into log spatial rows, drawing on
 * device element uses, a start date, catalog, documents, mapped products and a list of equipment
 * configuration ids; the rows come back as a sequence.
 */
using AdaptApplicationDataModel = AgGateway.ADAPT.ApplicationDataModel;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using System;
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface ISpatialRowMapper
    {
        IEnumerable<SpatialRow> Map(IEnumerable<AdaptApplicationDataModel.LoggedData.SpatialRecord> spatialRecords,
            List<AdaptApplicationDataModel.Equipment.DeviceElementUse> deviceElementUses,
            DateTime startDate,
            AdaptApplicationDataModel.ADM.Catalog catalog,
            AdaptApplicationDataModel.ADM.Documents documents,
            Products products,
            List<int> equipmentConfigurationIds
            );
    }
}
