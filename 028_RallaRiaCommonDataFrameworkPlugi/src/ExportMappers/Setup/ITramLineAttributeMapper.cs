/*
 * Contract converting one TramLineAttribute into an ITramLineAttribute, taking no context beyond
 * the attribute itself.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    public interface ITramLineAttributeMapper
    {
        ITramLineAttribute Map(TramLineAttribute tramLineAttribute);
    }
}
