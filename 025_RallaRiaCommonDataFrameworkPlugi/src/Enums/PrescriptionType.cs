namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums
{
    /// <summary>
    /// Deinfes an RX (Prescription) Type
    /// </summary>
    public enum PrescriptionType
    {
        /// <summary>
        /// Defines an application by volume prescription type
        /// </summary>
        ApplicationByVolume,
        /// <summary>
        /// Defines an application by mass prescription type.
        /// </summary>
        ApplicationByMass,
        /// <summary>
        /// Defines a seeding by rate prescription type.
        /// </summary>
        SeedingByRate,
        /// <summary>
        /// Defines a seeding by mass prescription type.
        /// </summary>
        SeedingByMass,

        // The prescription kinds and controller types 026's Rx converter and prescription layers name.
        None,
        PlantRate,
        MachineSetting,
        ForcedNitrogen,
        ControlledRelease,
        FreeFlow,
        NewController,
        TraditionalController,

        // The kind 028 gives a prescription map.
        PrescriptionMap
    }
}
