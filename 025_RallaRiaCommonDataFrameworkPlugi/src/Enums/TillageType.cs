using System;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums
{
    /// <summary>
    /// Tillage Type
    /// </summary>
    public enum TillageType
    {
        /// <summary>
        /// Primary Tillage
        /// </summary>
        Primary,
        /// <summary>
        /// Secondary Tillage
        /// </summary>
        Secondary,
        /// <summary>
        /// Rotary Hoe
        /// </summary>
        RotaryHoe,
        /// <summary>
        /// Row Crop Cultivation
        /// </summary>
        RowCropCultivation,

        // Values that 026 (MasterSetup) names.
        NoTill,
        Conventional,
        Reduced,
        Conservation
    }
}
