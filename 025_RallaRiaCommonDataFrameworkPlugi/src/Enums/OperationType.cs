using System;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums
{
    /// <summary>
    /// Defines a crop category. A crop category is used to represent a group of specific machine element types.  
    /// </summary>
    [Flags]
    public enum OperationType : Int32
    {
        /// <summary>
        /// No operation is specified.
        /// </summary>
        None = 0,

        /// <summary>
        /// All application operation based machine element types: 
        /// <list type="">
        /// <item>ApplyDryProduct</item>
        /// <item>ApplyLiquidProduct</item>
        /// <item>ColonyChemicalProduct</item>
        /// <item>ColonyDryProduct</item>
        /// <item>ColonyGasProduct</item>
        /// <item>ColorationProduct</item>
        /// </list>
        /// </summary>
        Application = 1,

        /// <summary>
        /// All harvest operation based machine element types: 
        /// <list type="">
        /// <item>ColonyHarvest</item>
        /// <item>Combine</item>
        /// <item>Cotton</item>
        /// <item>SPFH</item>
        /// <item>Sugar</item>
        /// </list>
        /// </summary>
        Harvest = 2,

        /// <summary>
        /// All seeding operation based machine element types: 
        /// <list type="">
        /// <item>ColonySeeding</item>
        /// </list>
        /// </summary>
        Seeding = 4,

        /// <summary>
        /// All tilling operation based machine element types: 
        /// <list type="">
        /// <item>ColonyTillage</item>
        /// <item>Tillage</item>
        /// </list>
        /// </summary>
        Tillage = 8,

        /// <summary>
        /// All surface water management based machine element types:
        /// <list type="">
        /// <item>DrainageSystem</item>
        /// </list>
        /// </summary>
        SurfaceWaterManagement = 16,

        /// <summary>
        /// Reserved for future use.
        /// </summary>
        Other = 32,

        /// <summary>
        /// Represents the ByMass flag.
        /// </summary>
        /// <list type="">
        /// Represents rate by mass such as lb/ac (lb/m[US] ac), kg/ha (kg/g [US] ha). 
        /// <item>Applications - 10, 11, 12</item>
        /// <item>Harvest - 07, 08, 13, 21, 31, 34</item>
        /// <item>Seeding - 19, 20</item>
        /// <item>Comparable - 22, 23</item>
        /// </list>
        ByMass = 1 << 16,

        /// <summary>
        /// Represents the ByVolme flag.
        /// </summary>
        /// <list type="">
        /// Represents rate by mass such as fl.oz/1000 sqft (fl oz/1000[US]sq ft), l/1000 m2 (l/1000 m2), fl.oz/ac (fl oz/m [US]ac). 
        /// <item>Application - 05, 06, 24, 25, 26, 27, 28, 29, 30</item>
        /// <item>Harvest - 32, 33</item>
        /// <item>Comparable - 01, 02, 03, 04</item>
        /// </list>
        ByVolume = 1 << 17,

        /// <summary>
        /// Represents the ByRate flag.
        /// </summary>
        /// <list type="">
        /// Represents rate by mass such as ea/ha, ea/1000 ft (ea/1000 ft), ea/ac (ea/ac), lb/ac (lb/m ac), kg/ha (kg/g ha). 
        /// <item>Tillage - 18</item>
        /// <item>Seeding - 14, 15, 16, 17</item>
        /// </list>
        ByRate = 1 << 18,

        /// <summary>
        /// Non-crop data transfer should be parsed under the Combine, Cotton, SPFH, or Sugar categories
        /// </summary>
        Combine = 1 << 19,

        /// <summary>
        /// Non-Crop data transfer should be parsed under Combine, Cotton, SPFH, or Sugar categories
        /// </summary>
        Cotton = 1 << 20,

        /// <summary>
        /// Non-crop data transfer should be parsed under Combine, Cotton, SPFH, or Sugar categories
        /// </summary>
        SPFH = 1 << 21,

        /// <summary>
        /// Non-crop data transfer should be parsed under Combine, Cotton, SPFH, or Sugar categories
        /// </summary>
        Sugar = 1 << 22,

        /// <summary>
        /// This type is defined by the user in the Remote ECU plugin or crop insight.
        /// Use the cropProductElementExIR table to view the available specialty crops.
        /// </summary>
        SpecialtyCrop = 1 << 23,
        // The names 026 reads these values under: the single operation bits, the deprecated
        // total-yield bit, the product form and crop kind of an operation, and its unknown value.
        ApplicationBit = Application,
        HarvestBit = Harvest,
        SeedingBit = Seeding,
        TillageBit = Tillage,
        SurfaceWaterMgmtBit = SurfaceWaterManagement,
        SurfaceWater = SurfaceWaterManagement,
        OtherBit = Other,
        Planting = Seeding,
        TotalYieldMeasurementBit = 64,
        LiquidApplication = 1 << 24,
        SolidApplication = 1 << 25,
        LiquidSeeding = 1 << 26,
        SolidSeeding = 1 << 27,
        CottonHarvest = 1 << 28,
        CropHarvest = 1 << 29,
        FruitHarvest = 1 << 30,
        GrainHarvest = 1 << 12,
        VegetableHarvest = 1 << 13,
        Unknown = None,
        unknown = None,

        // The single operations 028 maps besides (the last bit, then the rarest three as that bit with
        // another operation's).
        Aerating = 1 << 7,
        Bedding = 1 << 8,
        Cultivation = 1 << 9,
        Fertilizing = 1 << 10,
        HarvestSorting = 1 << 11,
        Scouting = 1 << 14,
        Spraying = 1 << 15,
        Transport = 1 << 31,
        SoilSampling = Transport | Scouting,
        TissueSampling = Transport | Aerating,
        TotalMixedRation = Transport | Bedding,
        NotApplicable = None
    }
}
