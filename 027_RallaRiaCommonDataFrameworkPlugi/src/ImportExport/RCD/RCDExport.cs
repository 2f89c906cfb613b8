/*
 * Declares a callback that returns a float slope for a spatial value, with a flag saying whether
 * the shape is new.
 */
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;


namespace RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.ImportExport.RCD
{
	internal delegate float GetSlopeValue(ISpatialValue spatialValue, bool newshape);
}
