using RallaRia.Representation.UnitSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial
{
    /// <summary>
    /// Maps one color to a numeric range; MinValue must not exceed MaxValue, and both are expressed
    /// in UnitOfMeasure.
    /// </summary>
    public interface IBackgroundImageRangedLegend
    {
        /// <summary>
        /// RcdColorHTML representing legend color
        /// </summary>
        RcdColor LegendColor { get; set; }

        /// <summary>
        /// UnitOfMeasure for the corresponding spatial values
        /// </summary>
        UnitOfMeasure UnitOfMeasure { get; set; }

        /// <summary>
        /// Minimum value within the range for all of the spatial layer data represented in the background image
        /// </summary>
        double MinValue { get; set; }

        /// <summary>
        /// Maximum value within the range for all of the spatial layer data represented in the background image
        /// </summary>
        double MaxValue { get; set; }
    }
}
