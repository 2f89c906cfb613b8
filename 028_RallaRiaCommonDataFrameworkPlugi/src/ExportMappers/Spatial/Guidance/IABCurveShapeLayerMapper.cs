/*
 * Contract producing an ISpatialShapeLayer from a list of Geometry and an IABCurve, with the
 * geometry passed in as cdfCurve.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Spatial.Guidance
{
    public interface IABCurveShapeLayerMapper
    {
        ISpatialShapeLayer Map(IList<Geometry> cdfCurve, IABCurve curve);
    }
}
