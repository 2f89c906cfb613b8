/*
 * Declares a variety locator layer as a spatial item that pairs its IVarietyData with a settable
 * spatial raster layer.
 */
using System;

using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;


namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial
{
    public interface IVarietyLocatorLayer : ISpatialItem, IEntity<Guid>
    {
        #region Properties
        
        IVarietyData Data { get; set; }

        ISpatialRasterLayer RasterLayer { get; set; }

        #endregion
    }
}
