/*
 * Contract converting one PrescriptionLayer into the IPrescriptionData type that
 * ISpatialRasterLayerMapper also accepts.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Spatial
{
    public interface IFieldPrescriptionDataMapper
    {
        IPrescriptionData Map(PrescriptionLayer prescriptionLayer);   
    }
}
