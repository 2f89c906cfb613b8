/*
 * Contract producing an ISpatialShapeLayer from a Geometry list and an ICurvedTrackLine, following
 * the same shape-layer pattern as the boundary and AB curve contracts.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ExportMappers.Spatial.Guidance
{
    public interface ICurvedTrackLineShapeLayerMapper
    {
        ISpatialShapeLayer Map(IList<Geometry> geometryCollection, ICurvedTrackLine curvedTrackLine);
    }
}
