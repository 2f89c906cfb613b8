using System;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums
{
    /// <summary>
    /// Time Record Type
    /// </summary>
    public enum TimeRecordType
    {
        /// <summary>
        /// Preparation
        /// </summary>
        Preparation,
        /// <summary>
        /// Travel
        /// </summary>
        Travel
    }
}
