namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums
{
    /// <summary>
    /// Represents the status of a job.
    /// </summary>
    public enum JobStatus
    {
        /// <summary>
        /// The job is in a planning state.
        /// </summary>
        Planned,

        /// <summary>
        /// The job has started.
        /// </summary>
        Started,

        /// <summary>
        /// The job has interrupted.
        /// </summary>
        Interrupted,

        /// <summary>
        /// The job is completed.
        /// </summary>
        Completed,

        /// <summary>
        /// The job has been canceled.
        /// </summary>
        Canceled,
        Deactivated,

        // The statuses 028 maps besides.
        NotApplicable,
        Assigned,
        Complete,
        Amended,
        IncompleteSkipped
    }
}
