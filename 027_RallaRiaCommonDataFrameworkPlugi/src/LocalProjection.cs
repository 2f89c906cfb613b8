/*
 * Converts points between geographic longitude/latitude in arc degrees and local east/north
 * offsets in meters around a reference position, using a flat linear approximation. ComputeScales
 * stores the reference and derives two meters-per-degree factors from the ellipsoid curvature at
 * the reference latitude. Both conversion methods read these shared fields, so ComputeScales must
 * run first. ConvertFromGeographic multiplies degree differences by the factors, and
 * ConvertToGeographic divides by them to reverse it.
 */
using System;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.Representation.UnitSystem;

namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools
{
	/// <summary>
	/// LocalProjection is the computed change in X and Y in meters from the specificed reference longitude and latitude.
	/// </summary>
	public class LocalProjection : SpatialProjection
	{

        private const double RefEllipA = 6.378137E+6;
        private const double RefEllipEccsq = 0.006694379990141317;
        private const double MeterConversion = 0.01745329251994;

        private static readonly UnitOfMeasure UomArcDeg =
            UnitSystemManager.Instance.UnitOfMeasures["arcdeg"];

        private static readonly UnitOfMeasure UomTarget =
			UnitSystemManager.Instance.UnitOfMeasures["m"];

		private double _refLatitude; 
		private double _refLongitude;
		/// <summary>
		/// Meters per degree of latitude and longitude; until ComputeScales runs both are zero, so
		/// forward results are zero and the inverse divides by zero.
		/// </summary>
		private double _latitudeScaleFactor;
		private double _longitudeScaleFactor;

        private const double ScaleFactorConversion = 0.01745329251994;

        public LocalProjection()
        {
            UomProjection = UomTarget;
        }

	/// <summary>
	/// Compute meter scales at specified initial postion for velocity computations.
	/// </summary>
	public void ComputeScales( double refLongitude, double refLatitude )
		{
			_refLatitude = refLatitude;
			_refLongitude = refLongitude;

			double radLat = refLatitude * DEG_TO_RAD;

			double sinD = Math.Sin( radLat );

			double denom = Math.Sqrt(1d - RefEllipEccsq * sinD * sinD);

            // Near the equator the series 1 + e²sin²/2 stands in for 1/denom; at a reference
            // latitude of 0, sinD is 0 and A1 equals RefEllipA exactly.
            double A1;
			if( Math.Abs(sinD ) < .0001 )
			{
                A1 = RefEllipA * (1 + RefEllipEccsq * sinD * sinD * .5);
			}
			else
			{
                A1 = RefEllipA / denom;
			}

		    // Latitude scale uses the meridian radius a(1-e²)/denom³ and longitude scale the
		    // parallel radius A1·cos. At latitude 0, longitude scale = 6378137 × 0.01745329251994
		    // ≈ 111319.5, so 0.5° east maps to about 55660 m.
		    _latitudeScaleFactor = RefEllipA * ( 1d - RefEllipEccsq ) / (denom * denom * denom) * ScaleFactorConversion;
			_longitudeScaleFactor = A1 * Math.Cos(radLat) * ScaleFactorConversion;
            // Abs keeps both factors nonnegative; near ±90 the longitude scale approaches zero, so
            // small east offsets map to very large longitude differences.
            _latitudeScaleFactor = Math.Abs(_latitudeScaleFactor);
            _longitudeScaleFactor = Math.Abs(_longitudeScaleFactor);
        }


		/// <summary>
		/// ConvertFromGeographic something keyed in in geographic, and return the value in local
		/// </summary>
		/// <param name="pointGeographic">geographic point</param>
		/// <returns>local point</returns>
		public override IPoint ConvertFromGeographic(IPoint pointGeographic)
		{
			if( pointGeographic == null )
			{
				throw( new ArgumentNullException( SpatialTools.GeographicPoint ) );
			}
			
            // SetTarget changes the caller's point, so TargetValue is read in arc degrees to match
            // the stored reference.
            pointGeographic.X.SetTarget(UomArcDeg);
            pointGeographic.Y.SetTarget(UomArcDeg);

            double deltaLon = ((pointGeographic.X.TargetValue - _refLongitude) * _longitudeScaleFactor);
		    double deltaLat = ((pointGeographic.Y.TargetValue - _refLatitude) * _latitudeScaleFactor);

            var varDeltaLon =
		        new VariableNumber(RepresentationInstanceList.vrLongitude, UomProjection, deltaLon);
            varDeltaLon.SetTarget(UomTarget);

            var varDeltaLat =
                new VariableNumber(RepresentationInstanceList.vrLatitude, UomProjection, deltaLat);
            varDeltaLat.SetTarget(UomTarget);

		    return new DefPointStandAlone(varDeltaLon, varDeltaLat);
		}

		/// <summary>
		/// ConvertToGeographic something keyed in in local, and return the value in geographic
		/// </summary>
		/// <param name="pointLocal">local point</param>
		/// <returns>geographic point</returns>
		public override IPoint ConvertToGeographic( IPoint pointLocal )
		{
			if( pointLocal == null )
			{
                throw (new ArgumentNullException(SpatialTools.GeographicPoint));
			}
			
            pointLocal.X.SetTarget(UomTarget);
		    pointLocal.Y.SetTarget(UomTarget);

            // Reverses ConvertFromGeographic: meters divided by the same factors, plus the
            // reference, give arc degrees.
            double lon = pointLocal.X.TargetValue / _longitudeScaleFactor + _refLongitude;
            double lat = pointLocal.Y.TargetValue / _latitudeScaleFactor + _refLatitude;

            VariableNumber geoLon = new VariableNumber(RepresentationInstanceList.vrLongitude,UomArcDeg, lon);

            VariableNumber geoLat = new VariableNumber(RepresentationInstanceList.vrLatitude,UomArcDeg, lat);

		    return new DefPointStandAlone(geoLon, geoLat);
		}


	}
}
