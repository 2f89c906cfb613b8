/*
 * Declares one call that turns JOL.WorkingData items into a list of ADAPT WorkingData, given a
 * device element use reference id.
 */
using System.Collections.Generic;
using AgGateway.ADAPT.ApplicationDataModel.LoggedData;
using JOL = RallaRia.CommonDataFramework.ObjectModel.Log;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers {
    public interface IWorkingDataMapper {
        List<WorkingData> Map(IEnumerable<JOL.WorkingData> workingData, int deviceElementUseReferenceId);
    }
}
