using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.ObjectModel.Utilities.Spatial
{
    /// <summary>
    /// Interface used to determine if points are interior or exterior based on polygon direction.
    /// </summary>
    public interface IInteriorSpecification
    {
        /// <summary>
        /// Determines whether the specified points are interior.
        /// </summary>
        /// <param name="points">The points.</param>
        /// <returns>True: Interior, False: Exterior.</returns>
        bool IsInterior(IEnumerable<Point> points);
    }
}
