/*
 * Lists implement types with implicit values numbered from zero in declaration order. AirCart is 0
 * and UnknownHead is 32. The later block continues at Binder 33 and Combine 34, ending at Wheel
 * 63. Disk and Disc are separate members with values 41 and 42. Front3PointLink and Front3PtLink
 * are also separate members. Names spelled differently therefore never share a number, and
 * inserting a member shifts all later values.
 */
namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums
{
    /// <summary>
    /// Represents an implement type.
    /// </summary>
    public enum ImplementType
    {
        AirCart,

        Baler,

        BeltPickup,

        Boom,

        CornHead,

        Draper,

        DryBox,

        GrainDrill,

        RotaryDitcher,

        RowCrop,

        RowDependent,

        RowIndependent,

        CaneHarvester,

        CottonPicker,

        CottonStripper,

        LiquidFertilizerTool,

        NH3Tool,

        Other,

        Pickup,

        Planter,

        Platform,

        RowUnits,

        Scraper,

        Seeder,

        Sprayer,

        Tillage,

        Cart,

        ChoppingCornHead,

        FlexPlatform,

        FlexibleDraper,

        HydraflexPlatform,

        RigidPlatform,

        UnknownHead,

        // Values that 026 (MasterSetup) names.
        Binder,
        Combine,
        Conditioner,
        Counter,
        Counterweight,
        CutterMower,
        CutterMowerGroup,
        Cultivator,
        Disk,
        Disc,
        Drill,
        Foot,
        FrontAxleSuspension,
        Front,
        Front3PointLink,
        Front3PtLink,
        Header,
        Hitch3PtLink,
        Monitor,
        PlowRollControl,
        Raise,
        RearAxleSuspension,
        Rear,
        Rear3PointLink,
        ReceiverTongue,
        Rake,
        Reel,
        Rotor,
        Rotors,
        Speed,
        Wheel
    }
}
