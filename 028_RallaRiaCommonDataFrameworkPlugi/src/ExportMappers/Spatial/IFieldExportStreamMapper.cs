/*
 * Contract producing an IFieldExportStream for one IField, given as eicField, with the ISetupModel
 * passed alongside as cdfSetupModel.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Spatial
{
    public interface IFieldExportStreamMapper
    {
        IFieldExportStream Map(IField eicField, ISetupModel cdfSetupModel);
    }
}
