/*
 * Contract producing an ISpatialRasterLayer from a PrescriptionLayer and an IPrescriptionData,
 * such as the one IFieldPrescriptionDataMapper yields.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Spatial
{
    public interface ISpatialRasterLayerMapper
    {
        ISpatialRasterLayer Map(PrescriptionLayer prescriptionLayer, IPrescriptionData prescriptionData);    
    }
}
