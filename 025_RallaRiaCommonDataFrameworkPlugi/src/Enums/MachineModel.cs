/*
 * Lists machine models with implicit values counted from zero in declaration order.
 * CaneHarvester_35xxT is 0 and Tractor_4x40 is 22. The later block carries on with
 * TractorFullTrack at 23, FourWheeler at 24 and DriverControlReverseAxle at 45. Adding, removing
 * or moving a member changes the number of every member that follows it.
 */
namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums
{
    /// <summary>
    /// Represents a machine model (e.g 6x30, 7x30, 8000R, 5xxxJ, S690, Sprayer, pickup truck, etc.)
    /// </summary>
    public enum MachineModel
    {
        CaneHarvester_35xxT,

        CottonPicker_7x60,

        CottonPicker_99xx,

        CottonStripper_74xx,

        Tractor_7x30,

        Tractor_8x30,

        Tractor_8x30T,

        Tractor_9x30,

        Tractor_9x30T,

        Tractor_6x30,

        Tractor_8xxxR,

        Tractor_8xxxRT,

        Tractor_6xxxR,

        Tractor_7xxxR,

        CaneHarvester_35xxW,

        Combine_Sxxx,

        Combine_Txxx,

        Combine_Wxxx,

        Tractor_7xxxJ,

        Tractor_6xxxJ,

        Tractor_9xxxR,

        Tractor_9xxxRT,

        Tractor_4x40,

        // Values that 026 (MasterSetup) names.
        TractorFullTrack,
        FourWheeler,
        FourWheelerWithDuals,
        HandControlRegular,
        CombineWithDuals,
        TractorModel,
        TwoRowForageHarvester,
        TwoRowForageHarvesterWithDuals,
        DriverControlRegularAxle,
        FourWheelerVine,
        FourWheelerTree,
        LabelCarryOverAce,
        SkidSteerVine,
        SkidSteerTree,
        KnockDownReel,
        TractorVine,
        TractorTree,
        TrailerVine,
        TrailerTree,
        XH500Aerial,
        XH550Aerial,
        XH550PW33,
        DriverControlReverseAxle
    }
}
