namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums
{
    /// <summary>
    /// Represents a machine type.
    /// </summary>
    public enum MachineType
    {
        /// <summary>
        /// Implicit values; CaneHarvester, declared last, is 9.
        /// </summary>
        Combine,

        CottonPicker,

        CottonStripper,

        Other,

        PickupTruck,

        SPFH,

        Sprayer,

        Tractor,

        UtilityVehicle,

        CaneHarvester,

        // Values that 026 (MasterSetup) names (its standard machine type is the tractor).
        Aircraft,
        Forage,
        Standard = Tractor,
        Skidder = 13,
        Skidsteer,
        Wagon,
        Wheel,
        Forwarder
    }
}
