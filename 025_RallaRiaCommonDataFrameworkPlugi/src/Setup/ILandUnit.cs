using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup
{
    /// <summary>
    /// Represents the area used by an AFO defined in the Setup file
    /// </summary>
    public interface ILandUnit
    {
         
        /// <summary>
        /// Area covered by the land unit, kept as a VariableNumber so the unit travels with the
        /// value.
        /// </summary>
        VariableNumber Area { get; set; }
    }
}
