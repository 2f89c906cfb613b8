/*
 * Maps one framework FlagInstance to the RCD spatial IFlagSessionLayer, which is aliased here as
 * IFlagInstance. It also takes an RCD IField and an ISetup.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using IFlagInstance = RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial.IFlagSessionLayer;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    public interface IFlagSessionLayerMapper
    {
        IFlagInstance Map(FlagInstance flagInstance, IField field, ISetup setup);
    }
}
