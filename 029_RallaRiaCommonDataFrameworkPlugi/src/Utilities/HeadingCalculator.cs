using Models = RallaRia.CommonDataFramework.Plugins.ShapefileIO.Models;

namespace RallaRia.CommonDataFramework.Plugins.ShapefileIO.Utilities
{
    /// <summary>
    /// Adapts the plugin's PointModel to the shared spatial heading calculator.
    /// </summary>
    public class HeadingCalculator : IHeadingCalculator
    {
        private readonly ObjectModel.Utilities.Spatial.HeadingCalculator _headingCalculator;

        public HeadingCalculator()
        {
            _headingCalculator = new ObjectModel.Utilities.Spatial.HeadingCalculator();
        }

        /// <summary>
        /// This function is just added to avoid changing all our existing code in Shapefile Plugin. 
        /// Also All tests are already written on this method. So it's much easier to write a duplicate function
        /// instead of changing the entire code.
        /// </summary>
        /// <param name="start">The start location.</param>
        /// <param name="end">The end location.</param>
        /// <returns>Angle of heading in degrees.</returns>
        public double Calculate(Models.PointModel start, Models.PointModel end)
        {
            // The Point constructor takes longitude first, as X, and latitude second, as Y.
            var point1 = new ObjectModel.Setup.Point(start.Longitude, start.Latitude);
            var point2 = new ObjectModel.Setup.Point(end.Longitude, end.Latitude);
            return Calculate(point1, point2);
        }

        public double Calculate(ObjectModel.Setup.Point start, ObjectModel.Setup.Point end)
        {
            return _headingCalculator.Calculate(start, end);
        }
    }
}
