/*
 * Declares one call that returns a list of ADAPT StatusUpdate objects for a single CDF.JobStatus.
 */
using AgGateway.ADAPT.ApplicationDataModel.Documents;
using CDF = RallaRia.CommonDataFramework.ObjectModel.Setup;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers {
    public interface IStatusUpdateMapper {
        List<StatusUpdate> Map(CDF.JobStatus jobStatus);       
    }
}
