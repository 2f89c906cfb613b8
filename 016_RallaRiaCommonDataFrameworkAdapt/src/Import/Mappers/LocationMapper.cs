/*
 * Converts an ADAPT point into a spatial location. The point itself goes through the injected
 * point mapper, Z becomes an optional elevation, and the heading is always set to zero arc
 * degrees.
 */
using System;
using AgGateway.ADAPT.ApplicationDataModel.Shapes;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.Representation.UnitSystem;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
	public class LocationMapper : ILocationMapper
	{
		private readonly IPointMapper _pointMapper;
		
		public LocationMapper() : this(new PointMapper()) {}

		public LocationMapper(IPointMapper pointMapper)
		{
			_pointMapper = pointMapper;
		}

		public SpatialLocation Map(Point point)
		{
			if (point == null)
			{
				return null;
			}
			VariableNumber elevation = null;
			// Without Z the elevation stays null. With Z, the value is taken as metres, and the
			// elevation's target unit is then set to millimetres.
			if (point.Z != null)
			{
				elevation = new VariableNumber(
					RepresentationInstanceList.vrElevation, 
					UnitSystemManager.Instance.UnitOfMeasures["m"], 
					(Double) point.Z);
				elevation.SetTarget(UnitSystemManager.Instance.UnitOfMeasures["mm"]);
			}
			return new SpatialLocation
			       	{
			       		Point = _pointMapper.Map(point),
			       		Elevation = elevation,
			       		Heading = new VariableNumber(
			       			RepresentationInstanceList.vrHeading, 
			       			UnitSystemManager.Instance.UnitOfMeasures["arcdeg"],
			       			0
			       		)
			       	};
		}
	}
}
