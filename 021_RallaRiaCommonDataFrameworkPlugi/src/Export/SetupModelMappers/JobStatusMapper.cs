/*
 * Translates each of the five setup job statuses to the exported status of the same name, one case
 * per value.
 */
using System;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public class JobStatusMapper : IJobStatusMapper
    {
        public JobStatus Map(ObjectModel.Setup.JobStatus comJobStatus)
        {
            switch (comJobStatus)
            {
                case ObjectModel.Setup.JobStatus.Planned:
                    return JobStatus.Planned;
                case ObjectModel.Setup.JobStatus.Started:
                    return JobStatus.Started;
                case ObjectModel.Setup.JobStatus.Interrupted:
                    return JobStatus.Interrupted;
                case ObjectModel.Setup.JobStatus.Completed:
                    return JobStatus.Completed;
                case ObjectModel.Setup.JobStatus.Canceled:
                    return JobStatus.Canceled;
                default:
                    // Any value outside the five cases, such as an integer cast to the enum,
                    // throws ArgumentOutOfRangeException carrying the parameter name and the
                    // offending value.
                    throw new ArgumentOutOfRangeException("comJobStatus", comJobStatus, "JobStatusMapper doesn't know how to map that value.");
            }
        }
    }
}
