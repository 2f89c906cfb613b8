/*
 * Describes a named circular guidance track around a center point, with radius offset, radial
 * heading and shift, edge radius and tram line settings.
 */
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Enums;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Common;
using IPoint = RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Common.IPoint;
using RallaRia.CommonDataFramework.Plugins.RCD.SpatialTools.Interfaces;
using RallaRia.Representation.RepresentationSystem;
using System;

namespace RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Spatial
{
	public interface ICircleTrack
		: INamedStateEntity<Guid>
	{
		IPoint CenterPoint { get; set; }
		DefinedTypeValue SaveMethod { get; set; }
		VariableNumber RadiusOffset { get; set; }
		VariableNumber RadialHeading { get; set; }
		VariableNumber RadialShift { get; set; }
		ITramLineAttribute TramLineAttribute { get; set; }
	    VariableNumber CircleEdgeRadius { get; set; }
	}
}
