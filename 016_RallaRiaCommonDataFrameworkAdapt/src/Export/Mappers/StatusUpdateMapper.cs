/*
 * Converts a framework job status into the ADAPT status-update list used on export. Map wraps the
 * single StatusUpdate built by MapSingle, and ConvertStatus picks the WorkStatusEnum value through
 * a fixed switch.
 */
using AgGateway.ADAPT.ApplicationDataModel.Documents;
using System.Collections.Generic;
using CdfJobStatus = RallaRia.CommonDataFramework.ObjectModel.Setup.JobStatus;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class StatusUpdateMapper : IStatusUpdateMapper
    {
        /// <summary>
        /// The returned list always holds exactly one update, and only its Status is set.
        /// </summary>
        public List<StatusUpdate> Map(CdfJobStatus jobStatus) => new List<StatusUpdate> { MapSingle(jobStatus) };

        private StatusUpdate MapSingle(CdfJobStatus jobStatus) =>
                new StatusUpdate
                {
                    Status = ConvertStatus(jobStatus)
                };

        private WorkStatusEnum ConvertStatus(CdfJobStatus jobStatus)
        {
            switch (jobStatus)
            {
                case CdfJobStatus.CANCELED:
                    return WorkStatusEnum.Cancelled;
                case CdfJobStatus.COMPLETED:
                    return WorkStatusEnum.Completed;
                // The status table maps PLANNED to Scheduled and ACTIVE to Paused; changing any
                // pair changes what importers see for existing jobs.
                case CdfJobStatus.MIXED:
                    // MIXED is exported as InProgress.
                    return WorkStatusEnum.InProgress;
                case CdfJobStatus.PLANNED:
                    return WorkStatusEnum.Scheduled;
                case CdfJobStatus.ACTIVE:
                    return WorkStatusEnum.Paused;
                // Any other value falls back to Cancelled, so importers see it the same as
                // CANCELED.
                default:
                    return WorkStatusEnum.Cancelled;
            }
        }
    }
}
