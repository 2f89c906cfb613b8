namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums
{
    /// <summary>
    /// Represents a `Chemical classification' type.
    /// </summary>
    public enum ChemicalType
    {
        /// <summary>
        /// A chemical used as a carrier.
        /// </summary>
        Carrier,

        /// <summary>
        /// A chemical used as an additive.
        /// </summary>
        Additive,

        /// <summary>
        /// A chemical used as a fungicide.
        /// </summary>
        Fungicide,

        /// <summary>
        /// A chemical used as a growth regulator.
        /// </summary>
        GrowthRegulator,

        /// <summary>
        /// A chemical used as a herbicide.
        /// </summary>
        Herbicide,

        /// <summary>
        /// A chemical used as an insecticide.
        /// </summary>
        Insecticide,

        /// <summary>
        /// A chemical used as a nitrogen stabalizer.
        /// </summary>
        NitrogenStablilizer,

        // Values that 026 (MasterSetup) names.
        Bactericide,
        Nematacide,
        PlantGrowthRegulators,
        Plantgrowthregulator
    }
}
