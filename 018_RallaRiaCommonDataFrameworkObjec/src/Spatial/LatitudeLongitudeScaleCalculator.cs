/*
 * Gives the length of one degree of latitude and of longitude, per the field names in millimetres,
 * at a latitude in degrees, from reference-ellipsoid constants. Calculate takes the sine once;
 * CalculateRadius turns it into a term that drives the latitude scale directly and, through
 * CalculateNu, the longitude scale.
 */
using System;

namespace RallaRia.CommonDataFramework.ObjectModel.Utilities.Spatial
{
	public class LatitudeLongitudeScaleCalculator : ILatitudeLongitudeScaleCalculator
	{
		private const double MillimeterPerDegreeConversionFactor = 17.45329251994;
		private const double RefEllipsoidA = 6378137;
		private const double RefEllipsoidEccentricity = 0.006694379990141317;

		public LatitudeLongitudeScaleModel Calculate(double latitude)
		{
			var radiansLatitude = latitude*Math.PI/180;
			var sineLatitude = Math.Sin(radiansLatitude);

			var radius = CalculateRadius(sineLatitude);
			var nu = CalculateNu(sineLatitude, radius);

			return new LatitudeLongitudeScaleModel
			{
				MillimetersPerDegreeLatitude = CalculateLatitudeScaleFactor(radius),
				MillimetersPerDegreeLongitude = CalculateLongitudeScaleFactor(nu, radiansLatitude)
			};
		}

		private static double CalculateRadius(double sineLatitude)
		{
			return Math.Sqrt(1 - RefEllipsoidEccentricity*sineLatitude*sineLatitude);
		}

		private static double CalculateNu(double sineLatitude, double radius)
		{
			// Near zero sine the first-order series 1/sqrt(1 - x) ≈ 1 + x/2 replaces the division;
			// at exactly the equator both forms give RefEllipsoidA.
			if (Math.Abs(sineLatitude) < 0.0001)
			{
				return RefEllipsoidA*(1 + RefEllipsoidEccentricity*sineLatitude*sineLatitude*0.5);
			}
			return RefEllipsoidA/radius;
		}

		private static double CalculateLatitudeScaleFactor(double radius)
		{
			// The latitude scale grows as the radius term shrinks toward the poles, since it is
			// divided by that term cubed.
			return 6335439.3272928195/(radius*radius*radius)*MillimeterPerDegreeConversionFactor;
		}

		private static double CalculateLongitudeScaleFactor(double nu, double radiansLatitude)
		{
			// The cosine pulls this toward zero at the poles; at latitude 90 only rounding residue
			// remains, while at 0 it is RefEllipsoidA times the factor.
			return nu*Math.Cos(radiansLatitude)*MillimeterPerDegreeConversionFactor;
		}
	}

	public struct LatitudeLongitudeScaleModel
	{
		public double MillimetersPerDegreeLongitude { get; set; }
		public double MillimetersPerDegreeLatitude { get; set; }
	}
}
