using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Spatial.Boundary
{
    /// <summary>
    /// Provides methods to map <see cref="IBoundary"/> in EIC model to <see cref="ObjectModel.Setup.Boundary"/> in Common Data Framework model.
    /// </summary>
    public interface IHeadlandOffsetsMapper
    {
        /// <summary>
        /// Maps a Driven Headland in EIC model to Headland in Common Data Framework model.
        /// </summary>
        /// <param name="shape">The <see cref="IShape"/> extracted from the spacial portion of the EIC Core Data File, containing Multi-Point data.</param>
        /// <param name="eicBoundary">The <see cref="IBoundary"/> being converted to <see cref="ObjectModel.Setup.Boundary"/>.</param>
        /// <param name="setupModel">The <see cref="ISetupModel"/> to create instances in other objects to link to <see cref="ISetupModel"/>.</param>
        /// <param name="cdfBoundary">The <see cref="ObjectModel.Setup.Boundary"/> being converted from <see cref="IBoundary"/>.</param>
        void MapDrivenHeadland(IShape shape, IBoundary eicBoundary, ISetupModel setupModel, ObjectModel.Setup.Boundary cdfBoundary, Dictionary<int, int> interiorIds);

        /// <summary>
        /// Maps an offset-generated Headland in EIC model to Headland in Common Data Framework model.
        /// </summary>
        /// <param name="eicBoundary">The <see cref="IBoundary"/> being converted to <see cref="ObjectModel.Setup.Boundary"/>.</param>
        /// <param name="eicHeadlandGroup">The <see cref="IHeadlandGroup"/> to be converted to Headland coordinates.</param>
        /// <param name="cdfBoundary">The <see cref="ObjectModel.Setup.Boundary"/> being converted from <see cref="IBoundary"/>.</param>
        /// <param name="setupModel">The <see cref="ISetupModel"/> to create instances in other objects to link to <see cref="ISetupModel"/>.</param>
        void MapOffsetGeneratedHeadland(IBoundary eicBoundary, IHeadlandGroup eicHeadlandGroup, ObjectModel.Setup.Boundary cdfBoundary, ISetupModel setupModel);
    }
}
