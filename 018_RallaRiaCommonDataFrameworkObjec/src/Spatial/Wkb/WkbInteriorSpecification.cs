/*
 * Classes a ring as interior when the injected direction finder reports it as clockwise; any other
 * result, counterclockwise included, counts as exterior.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.ObjectModel.Utilities.Spatial.Wkb
{
    public class WkbInteriorSpecification : IInteriorSpecification
    {
        private readonly IPointDirectionFinder _pointDirectionFinder;

        public WkbInteriorSpecification()
            : this(new PointDirectionFinder())
        {
        }

        /// <summary>
        /// Passing a finder other than the default PointDirectionFinder changes how every ring is
        /// classified.
        /// </summary>
        public WkbInteriorSpecification(IPointDirectionFinder pointDirectionFinder)
        {
            _pointDirectionFinder = pointDirectionFinder;
        }

        public bool IsInterior(IEnumerable<Point> points)
        {
            return _pointDirectionFinder.Find(points) == PointDirection.Clockwise;
        }
    }
}
