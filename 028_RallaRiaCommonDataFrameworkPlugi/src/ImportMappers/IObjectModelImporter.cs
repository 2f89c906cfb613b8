/*
 * Contract turning an IRcdCardModel into an IObjectModel, with ImportSettings passed alongside.
 */
using RallaRia.CommonDataFramework.ObjectModel;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers
{
    public interface IObjectModelImporter
    {
        IObjectModel Map(IRcdCardModel rcdCardModel, ImportSettings importSettings);
    }
}
