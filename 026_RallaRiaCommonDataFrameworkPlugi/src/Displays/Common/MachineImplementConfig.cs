// Written for 026 (defined nowhere in the source): a log task region's machine/implement configuration,
// the connections read from its MachineImplementConfiguration element.
namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
    using System.Collections.Generic;
    using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log;

    public class MachineImplementConfig : IMachineImplementConfiguration
    {
        private readonly List<IConnection> _connections;

        public MachineImplementConfig(InitialBlockTypeLogTaskRegionConnection[] connections)
        {
            _connections = connections == null ? new List<IConnection>() : new List<IConnection>(connections);
        }

        public IList<IConnection> Connections
        {
            get { return _connections; }
        }
    }
}
