/*
 * Contract building a SessionContext from an ILogStream and an ILogBlock, with a nullable
 * UnitSystem.
 */
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log;
using RallaRia.Representation.UnitSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Log
{
    public interface ISessionMapper
    {
        SessionContext Map(ILogStream logStream, ILogBlock logBlock, UnitSystem? unitSystem);
    }
}
