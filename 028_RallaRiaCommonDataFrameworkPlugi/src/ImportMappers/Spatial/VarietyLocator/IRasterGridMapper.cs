using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;
using System;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Spatial.VarietyLocator
{
    /// <summary>
    /// Provides methods to map <see cref="ISpatialRasterLayer"/> in EIC model to <see cref="RasterGrid"/> in Common Data Framework model.
    /// </summary>
    public interface IRasterGridMapper
    {
        /// <summary>
        /// Maps the raster layer to a grid bounded by the given MBR. The delegate is used to create
        /// the grid's cells, so its return type decides the cell type stored in the grid.
        /// </summary>
        RasterGrid Map(ISpatialRasterLayer spatialRasterLayer, MBR mbr, Func<RasterGridCell> keyValueFunc);
    }
}
