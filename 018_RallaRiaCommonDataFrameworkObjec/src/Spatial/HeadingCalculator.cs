/*
 * Computes a heading in degrees from one point to another, clockwise from north, treating latitude
 * and longitude differences as flat offsets. Both points are converted to radians,
 * CalculateBearing picks the angle, and it is converted back to degrees.
 */
using System;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.ObjectModel.Utilities.Spatial
{
	public class HeadingCalculator : IHeadingCalculator
	{
		private const double DegreesToRadiansFactor = 0.017453292519943295;
		private const double RadiansToDegreesFactor = 57.29577951308232;

		public double Calculate(Point start, Point end)
		{
			// A missing point yields 0, the same value as due north.
			if (start == null || end == null)
			{
				return 0;
			}

			var startLatRadians = ConvertToRadians(start.Latitude);
			var startLonRadians = ConvertToRadians(start.Longitude);
			var endLatRadians = ConvertToRadians(end.Latitude);
			var endLonRadians = ConvertToRadians(end.Longitude);

			return ConvertToDegrees(CalculateBearing(endLonRadians, startLonRadians, endLatRadians, startLatRadians));
		}

		private static double CalculateBearing(double endLonRadians, double startLonRadians, double endLatRadians,
			double startLatRadians)
		{
			var deltaLongitude = endLonRadians - startLonRadians;
			var deltaLatitude = endLatRadians - startLatRadians;

			// Equal longitudes would divide by zero below, so the result is 0 when the end lies
			// north and 180 degrees otherwise, identical points included.
			if (deltaLongitude == 0)
			{
				if (endLatRadians > startLatRadians)
				{
					return 0;
				}

				return Math.PI;
			}

			// Example: 1 degree north and 1 east gives 90 - atan(1) = 45 degrees; adding 180 for
			// westward moves keeps results from 0 to 360, as 0 north and 1 west gives 270.
			var top = Math.Atan(deltaLatitude/deltaLongitude)*-1 + Math.PI/2;

			if (deltaLongitude < 0)
			{
				top += Math.PI;
			}
			return top;
		}

		private static double ConvertToRadians(double degrees)
		{
			return degrees*DegreesToRadiansFactor;
		}

		private static double ConvertToDegrees(double radians)
		{
			return radians*RadiansToDegreesFactor;
		}
	}
}
