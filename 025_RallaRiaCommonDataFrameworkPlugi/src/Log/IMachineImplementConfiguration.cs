/*
 * Holds the list of connections, each joining a From and a To connector.
 */
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log
{
    public interface IMachineImplementConfiguration
    {
        IList<IConnection> Connections { get; }
    }
}
