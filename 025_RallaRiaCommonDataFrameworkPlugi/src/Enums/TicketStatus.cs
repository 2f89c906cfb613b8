namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums
{
    /// <summary>
    /// Ticket Status
    /// </summary>
    public enum TicketStatus
    {
        /// <summary>
        /// New
        /// </summary>
        New = 0,
        /// <summary>
        /// Modified
        /// </summary>
        Modified = 1,
        /// <summary>
        /// Deleted
        /// </summary>
        Deleted = 2
    }
}
