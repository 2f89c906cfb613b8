using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup
{
    /// <summary>
    /// Settings that don't pertain to machine automation.
    /// </summary>
    public interface IMachineSettings
    {
        /// <summary>
        /// This machine's hitch category.
        /// </summary>
        DefinedTypeValue HitchType { get; set; }
        /// <summary>
        /// This machine's offsets.
        /// </summary>
        IMachineOffsets Offsets { get; set; }
    }
}
