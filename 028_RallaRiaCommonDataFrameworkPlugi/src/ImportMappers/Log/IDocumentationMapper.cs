/*
 * Contract turning a list of ILogStream into an IEnumerable of IDocumentation, given
 * EquipmentDynamicsSettings and a nullable UnitSystem that callers may pass as null.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log;
using RallaRia.Representation.UnitSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Log
{
    public interface IDocumentationMapper
    {
        IEnumerable<IDocumentation> Map(IList<ILogStream> logStreams, EquipmentDynamicsSettings equipmentDynamicsSettings, UnitSystem? unitSystem);
    }
}
