/*
 * Contract producing an IFieldABCurveStream for one IField, with the ISetupModel passed alongside
 * as cdfSetupModel.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Spatial
{
    public interface IFieldABCurveMapper
    {
        IFieldABCurveStream Map(IField field, ISetupModel cdfSetupModel);
    }
}
