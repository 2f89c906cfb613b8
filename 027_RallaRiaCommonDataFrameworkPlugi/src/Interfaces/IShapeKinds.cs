namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces
{
	/// <summary>A part of a line shape: its points in drawing order.</summary>
	public interface ILine : IPart
	{
	}

	/// <summary>A part of a polygon shape: one ring of points.</summary>
	public interface IPolygon : IPart
	{
	}

	/// <summary>A shape of a point layer.</summary>
	public interface IPointShape : IShape
	{
	}

	/// <summary>A shape of a line layer, whose parts are ILine.</summary>
	public interface ILineShape : IShape
	{
	}

	/// <summary>A shape of a polygon layer, whose parts are IPolygon.</summary>
	public interface IPolygonShape : IShape
	{
	}

	/// <summary>A layer whose coordinates are given in a projection.</summary>
	public interface ISpatiallyProjected
	{
		SpatialProjection SourceProjection { get; set; }
	}
}
