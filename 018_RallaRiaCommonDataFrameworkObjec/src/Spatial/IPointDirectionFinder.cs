using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.ObjectModel.Utilities.Spatial
{
    /// <summary>
    /// Interface used to find the direction points are traveling.
    /// </summary>
    public interface IPointDirectionFinder
    {
        /// <summary>
        /// Figures out the direction the points are traveling.
        /// </summary>
        /// <param name="points">points that form a polygon.</param>
        /// <returns>Found direction.  Unknown if unspecified.</returns>
        PointDirection Find(IEnumerable<Point> points);
    }

    /// <summary>
    /// Direction of Points.
    /// </summary>
    public enum PointDirection
    {
        /// <summary>
        /// Unknown direction.
        /// </summary>
        Unknown,

        /// <summary>
        /// Clockwise direction.
        /// </summary>
        Clockwise,

        /// <summary>
        /// Counterclockwise direction.
        /// </summary>
        CounterClockwise
    }
}
