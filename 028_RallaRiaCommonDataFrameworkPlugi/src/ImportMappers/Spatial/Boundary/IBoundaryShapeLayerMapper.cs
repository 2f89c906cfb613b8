using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Spatial.Boundary
{
    /// <summary>
    /// Provides method to map Boundary in EIC to CDF model
    /// </summary>
    public interface IBoundaryShapeLayerMapper
    {
        /// <summary>
        /// Map boundary
        /// </summary>
        void Map(IBoundary eicBoundary, ObjectModel.Setup.Boundary cdfBoundary, ISetupModel setupModel);
    }
}
