/*
 * Groups an implement's automation settings: skip pattern and number of skipped tracks, headland
 * and passable coverage, turn radius, end-turn offset, and the headland and passable boundary
 * sequences.
 */
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup
{
    public interface IImplementAutomationSettings
    {
        DefinedTypeValue SkipPattern { get; set; }

        DefinedTypeValue HeadlandCoverageSetting { get; set; }

        DefinedTypeValue PassableCoverageSetting { get; set; }

        VariableNumber TurnRadius { get; set; }

        VariableNumber EndTurnOffset { get; set; }

        IImplementBoundarySequences BoundarySequences { get; set; }

        int NumberOfSkippedTracks { get; set; }
    }
}
