using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;
using System;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Spatial.Guidance
{
    /// <summary>
    /// Provides method to map from EIC spatial layer models to CDF models for 'Geometry'
    /// </summary>
    public interface ISpatialLayerMapper
    {
        /// <summary>
        /// Gets mapped geometry from ISpatialShapeLayer which has an ISpatialValueDouble as slope
        /// </summary>
        /// <param name="shapeLayer">EIC ShapeLayer, which has a single Double value as slope</param>
        /// <param name="slope">EIC SpatialValueDouble. Even though it's a 'Slope' in the name, it can be adapted to any ISpatialValueDouble</param>
        /// <param name="sourcePoint">EIC SourcePoint</param>
        /// <returns>List of mapped CDF Geometries</returns>
        List<Geometry> Map(ISpatialShapeLayer shapeLayer, ISpatialValueDouble slope, ISpatialPoint sourcePoint);   
    }
}
