/*
 * Contract producing a List of IPrescriptionLayer for a Field, with the ISetupModel passed
 * alongside as context.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Spatial
{
    public interface IFieldPrescriptionLayerMapper
    {
        List<IPrescriptionLayer> Map(Field field, ISetupModel cdfSetupModel);
    }
}
