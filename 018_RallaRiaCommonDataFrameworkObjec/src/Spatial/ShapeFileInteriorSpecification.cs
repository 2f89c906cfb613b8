/*
 * Classifies a ring as an interior when its points run counter-clockwise, as decided by the
 * injected direction finder, and any other direction counts as not interior; the parameterless
 * constructor uses a PointDirectionFinder.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.ObjectModel.Utilities.Spatial
{
    public class ShapeFileInteriorSpecification : IInteriorSpecification
    {
        private readonly IPointDirectionFinder _pointDirectionFinder;

        public ShapeFileInteriorSpecification() : this(new PointDirectionFinder())
        {
        }

        public ShapeFileInteriorSpecification(IPointDirectionFinder pointDirectionFinder)
        {
            _pointDirectionFinder = pointDirectionFinder;
        }

        public bool IsInterior(IEnumerable<Point> points)
        {
            return _pointDirectionFinder.Find(points) == PointDirection.CounterClockwise;
        }
    }
}
