namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums
{
    /// <summary>
    /// Represents a measured weight status.
    /// </summary>
    public enum MeasuredWeightStatus
    {
        /// <summary>
        /// Indicates the measured weight is stable.
        /// </summary>
        Stable,

        /// <summary>
        /// Indicates the measured weight is unstable.
        /// </summary>
        Unstable,

        /// <summary>
        /// Indicates there is no measured weight available.
        /// </summary>
        NotAvailable,
        NA = NotAvailable
    }
}
