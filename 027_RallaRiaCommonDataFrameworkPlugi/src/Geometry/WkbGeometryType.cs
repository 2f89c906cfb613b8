/*
 * Codes for Well-Known Binary geometry kinds, point (1) through geometry collection (7), plus two
 * 3D point kinds (10 and 11).
 */
namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Geometry
{
	enum WkbGeometryType
	{
		WkbPoint = 1,
		WkbLineString = 2,
		WkbPolygon = 3,
		WkbMultiPoint = 4,
		WkbMultiLineString = 5,
		WkbMultiPolygon = 6,
		WkbGeometryCollection = 7,
		Wkb3DPoint = 10,
		Wkb3DMultiPoint = 11
	}
}
