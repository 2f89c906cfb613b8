/*
 * Maps an ADAPT work status onto a job status. Canceled becomes Closed, Available and Assigned
 * become Created, InProgress stays InProgress, and Unknown becomes NotSet.
 */
using AgGateway.ADAPT.ApplicationDataModel.Documents;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
	public class JobStatusMapper : IJobStatusMapper
	{
		public JobStatus Map(WorkStatusEnum workStatus)
		{
			if (workStatus == WorkStatusEnum.Canceled)
			{
				return JobStatus.Closed;
			}

			if (workStatus == WorkStatusEnum.Available || workStatus == WorkStatusEnum.Assigned)
			{
				return JobStatus.Created;
			}

			if (workStatus == WorkStatusEnum.InProgress)
			{
				return JobStatus.InProgress;
			}

			if (workStatus == WorkStatusEnum.Unknown)
			{
				return JobStatus.NotSet;
			}

			// Any other status value falls through to Closed.
			return JobStatus.Closed;
		}
	}
}
