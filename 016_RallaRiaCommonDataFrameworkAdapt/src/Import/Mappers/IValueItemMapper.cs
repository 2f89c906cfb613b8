/*
 * Declares producing log value items for one ADAPT spatial record from its working data, with a
 * start date, the catalog and already mapped products as extra input.
 */
using AdaptApplicationDataModel = AgGateway.ADAPT.ApplicationDataModel;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using System;
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IValueItemMapper
    {
        IEnumerable<ValueItem> Map(IEnumerable<AdaptApplicationDataModel.LoggedData.WorkingData> workingData,
            AdaptApplicationDataModel.LoggedData.SpatialRecord spatialRecord,
            DateTime startDate,
            AdaptApplicationDataModel.ADM.Catalog catalog,
            Products products
            );
    }
}
