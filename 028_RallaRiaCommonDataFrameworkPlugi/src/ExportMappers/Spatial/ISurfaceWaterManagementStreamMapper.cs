/*
 * Contract producing an ISurfaceWaterManagementStream for one IField, with the ISetupModel passed
 * alongside, like the other field stream contracts.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Spatial
{
    public interface ISurfaceWaterManagementStreamMapper
    {
        ISurfaceWaterManagementStream Map(IField field, ISetupModel setupModel);
    }
}
