/*
 * Gives an implement's length and front offset, the cutting edge's vertical offset to ground, and
 * its control, rear connection and receiver points.
 */
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup
{
    public interface IImplementOffsets
    {
        VariableNumber Length { get; set; }
        VariableNumber FrontOffset { get; set; }

        VariableNumber VerticalCuttingEdgeToGroundOffset { get; set; }
        IReferencePoint ControlPoint { get; set; }
        IReferencePoint RearConnectionPointOffset { get; set; }
        IReceiverPoint ReceiverPoint { get; set; }
    }
}
