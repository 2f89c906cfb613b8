/*
 * Contract that builds a Products object either from a whole ISetup or from a single log
 * operation, each time using the setup model.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Log;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Setup
{
    public interface IProductsMapper
    {
        Products Map(ISetup setup, ISetupModel setupModel);
        Products Map(ILogOperation logOperation, ISetupModel setupModel);
    }
}
