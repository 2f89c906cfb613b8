using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.ObjectModel.Utilities.Spatial
{
    /// <summary>
    /// Interface used to perform Geometry transformation
    /// </summary>
    public interface IGeometryUtil
    {
        /// <summary>
        /// Converts the multi point shape to multi-point line shape
        /// </summary>
        /// <param name="geometries">The geometries.</param>
        /// <returns>List of geometry.</returns>
        List<Geometry> ConvertMultiPointToMultiPointLineShape(List<Geometry> geometries);
    }
}
