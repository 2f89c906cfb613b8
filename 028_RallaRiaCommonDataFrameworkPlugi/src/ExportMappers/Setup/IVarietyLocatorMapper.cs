/*
 * Contract converting one VarietyLocator into an IVarietyLocatorLayer, with no extra context
 * parameter.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    public interface IVarietyLocatorMapper
    {
        IVarietyLocatorLayer Map(VarietyLocator varietyLocator);
    }
}
