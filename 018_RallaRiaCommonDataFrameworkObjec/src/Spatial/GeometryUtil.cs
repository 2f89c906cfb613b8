/*
 * Turns each multipoint shape in a geometry list into a multipoint-line geometry with the same
 * points, signal type and id; null entries and entries holding any other shape are left out of the
 * result.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.ObjectModel.Utilities.Spatial
{
	public class GeometryUtil : IGeometryUtil
	{
		public List<Geometry> ConvertMultiPointToMultiPointLineShape(List<Geometry> geometries)
		{
			// A null list gives null rather than an empty list.
			if (geometries == null)
			{
				return null;
			}

			return geometries
				.Where(x => x?.Shape is MultiPoint)
				.Select(x =>
				{
					var multiPoint = (MultiPoint)x.Shape;
					var multiPointLine = new MultiPointLine
					{
						Points = multiPoint.Points,
						SignalType = multiPoint.SignalType,
						Id = multiPoint.Id,
						IdSpecified = multiPoint.IdSpecified
					};
					return multiPointLine.ToGeometry();
				}).ToList();
		}
	}
}
