/*
 * Holds width and track spacing as distance choices, plus physical width, in-ground turn radius,
 * offsets and hitch type.
 */
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup
{
    public interface IImplementSettings
    {
        IDistanceChoice Width { get; set; }

        VariableNumber PhysicalWidth { get; set; }

        VariableNumber ImplementInGroundTurnRadius { get; set; }

        IDistanceChoice TrackSpacing { get; set; }

        IImplementOffsets Offsets { get; set; }

        DefinedTypeValue HitchType { get; set; }
    }
}
