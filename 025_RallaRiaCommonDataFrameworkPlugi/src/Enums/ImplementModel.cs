/*
 * Lists implement models as an enum with no explicit values, so each member's number is its
 * position counted from zero. The first 34 members run from 0 for Dry_Box_Spreader_DN345 to 33 for
 * Planter_2122. The block after the comment continues that count: AddWeights is 34,
 * AmadasBandCutter is 35 and Radar is 67. Inserting, removing or reordering any member shifts the
 * integer value of every member after it, including the whole later block, while names stay the
 * same.
 */
namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums
{
    /// <summary>
    /// Represents an implement model (e.g Row Units, Chiselplow, Discplow, 4800 Series Air Drills, 2230 Series Disc Bines, etc.)
    /// </summary>
    public enum ImplementModel
    {
        Dry_Box_Spreader_DN345,

        Planter_1770NT,

        Planter_1790,

        Planter_DB44,

        RowUnits_748,

        RowUnits_35xxT,

        RowUnits_ProSeries,

        Seeder_1890_1990,

        Tillage_FieldCultivator,

        Tillage_FieldCultivator_2210,

        Tillage_ChiselPlow,

        Tillage_Disk,

        Tillage_MulchFinisher_2310,

        Pickup_630,

        Pickup_640,

        Pickup_645,

        Planter_1111,

        Planter_1113,

        RowIndependent_345,

        RowIndependent_770,

        RowIndependent_678,

        RowIndependent_676,

        RowIndependent_710,

        RowIndependent_688,

        RowIndependent_686,

        RowIndependent_475,

        RowIndependent_460,

        RowIndependent_445,

        RowIndependent_390,

        RowIndependent_375,

        RowIndependent_360,

        RowUnits_35x2,

        Planter_2117,

        Planter_2122,

        // Values that 026 (MasterSetup) names.
        AddWeights,
        AmadasBandCutter,
        Apus1500Round,
        BoundBalesRound,
        BoundBalesSqaure,
        CornHeadCCPrelim,
        CornHeadHighMoistureCC,
        Cornicing,
        CultivatorSelectNext,
        Customizable,
        CutterMower3ft,
        CutterMower2ft,
        CutterMower1ft,
        CutterMowerFront,
        CutterMowerOne,
        DontAddWeights,
        DraperStraightRun,
        DrillMechanical2ft,
        DrillMechanical1ft,
        FootLarge,
        FootMedium,
        FootSmall,
        FrontAxleSuspension,
        Front3PointLink,
        GenericBaler,
        HydraulicLockout,
        IndependentPTO,
        MeterWheelLeft,
        MeterWheelRight,
        MeterWheel,
        NoneLights,
        NoneNoLPOSet,
        NoneRoadGauges,
        Radar
    }
}
