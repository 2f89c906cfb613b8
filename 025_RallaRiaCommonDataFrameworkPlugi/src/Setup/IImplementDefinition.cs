/*
 * Bundles automation settings, implement settings and a list of swath look-ahead times for an
 * implement.
 */
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup
{
    public interface IImplementDefinition
    {
        IImplementAutomationSettings AutomationSettings { get; set; }
        IImplementSettings ImplementSettings { get; set; }
        IList<ILookAheadTimes> SwathLookAheadTimes { get; set; }
    }
}
