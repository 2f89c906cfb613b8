/*
 * Turns each log stream into a Documentation whose Id is the stream's ID, giving every one the
 * same dynamics settings and unit system.
 */
using RallaRia.CommonDataFramework.ObjectModel;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log;
using RallaRia.Representation.UnitSystem;
using System.Collections.Generic;
using System.Linq;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Log
{
    public class DocumentationMapper : IDocumentationMapper
    {
        public IEnumerable<IDocumentation> Map(IList<ILogStream> logStreams, EquipmentDynamicsSettings equipmentDynamicsSettings, UnitSystem? unitSystem)
        {
            // Select is lazy, so each Documentation and the stream import in its constructor
            // happen only when the result is enumerated, and again on every further enumeration.
            return logStreams.Select(x => Map(x, equipmentDynamicsSettings, unitSystem));
        }

        IDocumentation Map(ILogStream logStream, EquipmentDynamicsSettings equipmentDynamicsSettings, UnitSystem? unitSystem)
        {
            return new Documentation(logStream, equipmentDynamicsSettings, unitSystem) { Id = logStream.ID };
        }
    }
}
