namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Common
{
	/// <summary>A geographic point in decimal degrees.</summary>
	public interface IPoint : IShape
	{
		double Latitude { get; }
		double Longitude { get; }
	}

	/// <summary>The bounds of a shape in decimal degrees.</summary>
	public interface IRectangle
	{
		double West { get; }
		double South { get; }
		double East { get; }
		double North { get; }
	}

	public class Rectangle : IRectangle
	{
		public Rectangle(double west, double south, double east, double north)
		{
			West = west;
			South = south;
			East = east;
			North = north;
		}

		public double West { get; private set; }
		public double South { get; private set; }
		public double East { get; private set; }
		public double North { get; private set; }
	}

	public class Point : IPoint
	{
		public Point(double longitude, double latitude)
		{
			Longitude = longitude;
			Latitude = latitude;
		}

		public double Latitude { get; private set; }
		public double Longitude { get; private set; }

		public IRectangle BoundingRectangle
		{
			get { return new Rectangle(Longitude, Latitude, Longitude, Latitude); }
		}

		public object Clone()
		{
			return new Point(Longitude, Latitude);
		}

		public void Move(double deltaLon, double deltaLat)
		{
			Longitude += deltaLon;
			Latitude += deltaLat;
		}

		/// <summary>True when the point lies inside or on the bounds of the shape.</summary>
		public bool Intersects(IShape shape)
		{
			IRectangle bounds = shape.BoundingRectangle;
			return Longitude >= bounds.West && Longitude <= bounds.East && Latitude >= bounds.South && Latitude <= bounds.North;
		}

		/// <summary>A point holds only a shape that is the same point.</summary>
		public bool Contains(IShape shape)
		{
			IRectangle bounds = shape.BoundingRectangle;
			return bounds.West == Longitude && bounds.East == Longitude && bounds.South == Latitude && bounds.North == Latitude;
		}
	}
}
