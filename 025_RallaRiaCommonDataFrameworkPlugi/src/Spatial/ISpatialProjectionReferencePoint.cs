/*
 * Declares a reference point that carries only a settable elevation value.
 */
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial
{
    public interface ISpatialProjectionReferencePoint
    {
        VariableNumber Elevation { get; set; }
    }
}
