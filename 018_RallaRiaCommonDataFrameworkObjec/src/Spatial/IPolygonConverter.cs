using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.ObjectModel.Setup.Gis;


namespace RallaRia.CommonDataFramework.ObjectModel.Utilities.Spatial
{
    /// <summary>
    /// Converts an object model polygon to an object model raster grid.
    /// </summary>
    public interface IPolygonConverter
    {
        /// <summary>
        /// Converts the polygon.
        /// </summary>
        /// <param name="polygon">The polygon.</param>
        /// <param name="mbr">The MBR.</param>
        /// <param name="varieties">The varieties.</param>
        /// <returns>The raster grid.</returns>
        RasterGrid ConvertPolygonToRasterGrid(Polygon polygon, MBR mbr, List<VarietyInfo> varieties);

        /// <summary>
        /// Converts a polygon to a raster grid.
        /// </summary>
        /// <param name="polygon">The polygon.</param>
        /// <param name="mbr">The MBR.</param>
        /// <param name="rxRates">The rx rates.</param>
        /// <returns>Raster grid.</returns>
        RasterGrid ConvertPolygonToRasterGrid(Polygon polygon, MBR mbr, List<double> rxRates);
    }
}
