/*
 * Contract producing an IFieldImportExportStream from an IField and an ISetupModel, the same
 * inputs the field export stream contract takes.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Spatial
{
    public interface IFieldImportExportStreamMapper
    {
        IFieldImportExportStream Map(IField eicField, ISetupModel cdfSetupModel);
    }
}
