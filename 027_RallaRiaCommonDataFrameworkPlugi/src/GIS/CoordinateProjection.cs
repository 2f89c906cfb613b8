/*
 * Computes the great-circle distance between two latitude/longitude points given in degrees, using
 * the haversine formula on a sphere; the result is in the unit of the radius constant in the
 * return.
 */
using System;

namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.GIS
{
	///<summary>distance calculation between geographic coordinates</summary>
	public class CoordinateProjection
	{
	    public double GetDistance(double latitude1, double longitude1, double latitude2, double longitude2)
	    {
            var theta1 = Coordinate.DegreeRadianFactor * latitude1;
            var theta2 = longitude1 * Coordinate.DegreeRadianFactor;
            var beta2 = latitude2 * Coordinate.DegreeRadianFactor;
            // beta1 holds the longitude difference in radians, not a longitude.
            var beta1 = longitude2 * Coordinate.DegreeRadianFactor - theta2;

	        var x =
	            Math.Pow(Math.Sin((beta2 - theta1)/2), 2) +
	            Math.Cos(theta1)*Math.Cos(beta2)*Math.Pow(Math.Sin(beta1/2), 2);

	        var y = 2*Math.Atan2(Math.Sqrt(x), Math.Sqrt(1 - x));

	        return 6372795*y; //earthRadius
	    }
	}
}
