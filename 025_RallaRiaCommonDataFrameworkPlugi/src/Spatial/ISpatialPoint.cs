/*
 * Declares a point as a settable latitude and longitude, each held as a VariableNumber.
 */
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial
{
    public interface ISpatialPoint
    {
        #region Properties
        VariableNumber Latitude { get; set; }

        VariableNumber Longitude { get; set; }
        #endregion
    }
}
