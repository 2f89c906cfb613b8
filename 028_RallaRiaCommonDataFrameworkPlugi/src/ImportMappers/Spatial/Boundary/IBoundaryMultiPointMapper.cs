using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Spatial.Boundary
{
    /// <summary>
    /// Provides methods to map <see cref="IBoundary"/> in EIC model to Common Data Framework model.
    /// </summary>
    public interface IBoundaryMultiPointMapper
    {
        /// <summary>
        /// Maps coordinates in a Multi-Point data structure to a MultiPoint instance.
        /// </summary>
        /// <param name="shape">A shape containing the multi-point coordinate data meeting its defined character constraints.</param>
        /// <param name="eicBoundary"> A Boundary that is mapped from its EIC representation to a Common Data Framework type.</param>
        List<MultiPoint> MapShape(IShape shape, IBoundary eicBoundary);
    }
}
