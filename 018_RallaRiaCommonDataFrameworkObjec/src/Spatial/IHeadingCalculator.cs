using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.ObjectModel.Setup.Gis;

namespace RallaRia.CommonDataFramework.ObjectModel.Utilities.Spatial
{
    /// <summary>
    /// Interface used to calculate heading of a spatial line segment.
    /// </summary>
    public interface IHeadingCalculator
    {
        /// <summary>
        /// Calculates the heading.
        /// </summary>
        /// <param name="start">The start.</param>
        /// <param name="end">The end.</param>
        /// <returns>Direction in degrees.</returns>
        double Calculate(Point start, Point end);
    }
}
