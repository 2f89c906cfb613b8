using System;

namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.GIS
{
	/// <summary>x/y coordinate value</summary>
	public struct Coordinate
	{
		/// <summary>
		/// The constructor always sets this to true; only the default struct value (false) reports IsEmpty
		/// as true.
		/// </summary>
		private readonly bool _hasValue;
		private double _x;
		private double _y;
        /// <summary>
        /// Multiply degrees by this to get radians. Example: 180 degrees gives pi.
        /// </summary>
        public static double DegreeRadianFactor = Math.PI / 180;
        
		/// <summary>Construct coordinate value</summary>
		/// <param name="x">X value</param>
		/// <param name="y">Y value</param>
		public Coordinate(double x, double y)
		{
			_hasValue = true;
			_x = x;
			_y = y;
		}

		/// <summary>X value</summary>
		public double X { get { return _x; } set { _x = value; } }

		/// <summary>Y value</summary>
		public double Y { get { return _y; } set { _y = value; } }

        /// <summary>True if the coordinate values do not exist</summary>
        public bool IsEmpty { get { return !_hasValue; } }

		/// <summary>True if the coordinate values are equal</summary>
		public bool Equals(Coordinate point)
		{
			// Exact floating-point comparison; IsEmpty is not taken into account.
			return point.X == X && point.Y == Y;
		}

	}
}
