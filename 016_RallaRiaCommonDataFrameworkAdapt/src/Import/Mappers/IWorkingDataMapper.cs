/*
 * Declares conversion of ADAPT working data into log working data, with the spatial records passed
 * alongside; both inputs and the result are sequences.
 */
using AdaptApplicationDataModel = AgGateway.ADAPT.ApplicationDataModel;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IWorkingDataMapper
    {
        IEnumerable<WorkingData> Map(IEnumerable<AdaptApplicationDataModel.LoggedData.WorkingData> workingDatas,
            IEnumerable<AdaptApplicationDataModel.LoggedData.SpatialRecord> spatialRecords);
    }
}
