/*
 * Converts a card-model job status to the object-model JobStatus by name, covering Planned,
 * Started, Interrupted, Completed and Canceled.
 */
using System;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public class JobStatusMapper : IJobStatusMapper
    {
        public JobStatus Map(CardModel.SetupModel.JobStatus gen4JobStatus)
        {
            switch (gen4JobStatus)
            {
                case CardModel.SetupModel.JobStatus.Planned:
                    return JobStatus.Planned;
                case CardModel.SetupModel.JobStatus.Started:
                    return JobStatus.Started;
                case CardModel.SetupModel.JobStatus.Interrupted:
                    return JobStatus.Interrupted;
                case CardModel.SetupModel.JobStatus.Completed:
                    return JobStatus.Completed;
                case CardModel.SetupModel.JobStatus.Canceled:
                    return JobStatus.Canceled;
                // Any other value, such as an undefined number cast to the enum, throws
                // ArgumentOutOfRangeException carrying that value. This stops the job from being
                // mapped.
                default:
                    throw new ArgumentOutOfRangeException(nameof(gen4JobStatus), gen4JobStatus, "JobStatusMapper does not know how to map that value");
            }
        }
    }
}
