using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCDMapper.ImportMappers.Spatial.Boundary
{
    /// <summary>
    /// Provides method to map <see cref="BoundaryType"/>.
    /// </summary>
    public interface IBoundaryTypeMapper
    {
        /// <summary>
        /// Map a value from EICs <see cref="RCD.Models.RCD.Enums.BoundaryType"/> to the CDF value.
        /// </summary>
        /// <param name="eicBoundaryType"> A value from the EIC BoundaryType to be converted to a CDF value.</param>
        /// <returns> a CDF mapped from a EIC value.</returns>
        BoundaryType Map(RCD.Models.RCD.Enums.BoundaryType eicBoundaryType);
    }
}
