/*
 * Well-Known Binary byte order flag: 0 is big-endian (XDR), 1 is little-endian (NDR).
 */
namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Geometry
{
	enum wkbByteOrder
	{
		WkbXDR = 0,
		WkbNDR = 1
	}
}
