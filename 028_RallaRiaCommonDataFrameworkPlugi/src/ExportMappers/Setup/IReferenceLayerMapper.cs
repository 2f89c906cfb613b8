/*
 * Contract converting a single ReferenceLayer into an IReferenceLayer, with no other input.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Setup
{
    public interface IReferenceLayerMapper
    {
        IReferenceLayer Map(ReferenceLayer referenceLayer);
    }
}
