/*
 * Contract reading one IRcdStream into a DisplayInformation result, with no other input.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Log
{
    public interface IDisplayInformationMapper
    {
        DisplayInformation Map(IRcdStream stream);
    }
}
