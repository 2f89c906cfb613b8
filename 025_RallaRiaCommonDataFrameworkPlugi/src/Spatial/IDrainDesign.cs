/*
 * Extends ditch data with drain design figures: equipment width, cut volume, drain type,
 * linear-fit offset and slope, and minimum and maximum best-fit cut depth and slope.
 */
using System;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial
{
    public interface IDrainDesign : IDitchData
    {
        VariableNumber EquipmentWidth { get; set; }
        VariableNumber CutVolume { get; set; }
        DefinedTypeValue DrainType { get; set; }
        VariableNumber LinearFitDrainOffset { get; set; }
        VariableNumber LinearFitDrainSlope { get; set; }
        VariableNumber MaxBestFitDrainCutDepth { get; set; }
        VariableNumber MaxBestFitDrainSlope { get; set; }
        VariableNumber MinBestFitDrainCutDepth { get; set; }
        VariableNumber MinBestFitDrainSlope { get; set; }
        /// <summary>
        /// Read-only, unlike the settable DitchTrackID and DitchTrackDataSetID inherited from
        /// IDitchData.
        /// </summary>
        Guid DitchDataID { get; }
    }
}
