/*
 * Declares three outputs for an object-model Point: a full CardModel.SetupModel Point, and two
 * flat List<double> forms, one of which fills elevation and slope with defaults.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using sm = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
	public interface IPointMapper
	{
		sm.Point Map(Point comPoint);
		List<double> MapPoint(Point comPoint);
		List<double> MapPointWithDefaultElevationAndSlope(Point comPoint);
	}
}
