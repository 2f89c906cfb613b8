/*
 * Contract building one Load from a single ILogOperation, with no setup context.
 */
using RallaRia.CommonDataFramework.ObjectModel;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Log
{
    public interface ILoadMapper
    {
        Load Map(ILogOperation logOperation);
    }
}
