using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.ObjectModel.Setup.Gis;

namespace RallaRia.CommonDataFramework.ObjectModel.Utilities.Spatial
{
    /// <summary>
    /// Raster grid cell creator
    /// </summary>
    public interface IRasterGridCellCreator
    {
        /// <summary>
        /// Creates a raster grid cell
        /// </summary>
        /// <typeparam name="T">Type of associated legend data</typeparam>
        /// <param name="polygon">The polygon.</param>
        /// <param name="lowUtmPoint">The low UTM point.</param>
        /// <param name="cellSize">Size of the cell.</param>
        /// <param name="legend">The legend.</param>
        /// <param name="cellIndexX">The cell index X.</param>
        /// <param name="cellIndexY">The cell index Y.</param>
        /// <param name="exteriorRasterPointCache">The exterior raster point cache.</param>
        /// <param name="interiorRasterPointCache">The interior raster point cache.</param>
        /// <returns>New raster grid cell.</returns>
        RasterGridCell Create<T>(UtmPolygon polygon, UtmPoint lowUtmPoint, double cellSize, List<T> legend, int cellIndexX, int cellIndexY, RasterPointCache exteriorRasterPointCache, RasterPointCache interiorRasterPointCache);
    }
}
