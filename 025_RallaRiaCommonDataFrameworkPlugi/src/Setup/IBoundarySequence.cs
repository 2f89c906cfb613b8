/*
 * Pairs an enter sequence and an exit sequence, each with its own distance offset.
 */
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup
{
    public interface IBoundarySequence
    {
        ISequence EnterSequence { get; set; }
        VariableNumber EnterSequenceOffset { get; set; }
        ISequence ExitSequence { get; set; }
        VariableNumber ExitSequenceOffset { get; set; }
    }
}
