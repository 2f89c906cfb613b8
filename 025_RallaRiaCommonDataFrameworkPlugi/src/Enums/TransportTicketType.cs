using System;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums
{
    /// <summary>
    /// Transport Ticket Type
    /// </summary>
    public enum TransportTicketType
    {
        /// <summary>
        /// Load
        /// </summary>
        Load,
        /// <summary>
        /// Unload
        /// </summary>
        Unload
    }
}
