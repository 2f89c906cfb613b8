/*
 * Declares a list conversion of object-model RTKBaseStation entries into a List of
 * CardModel.SetupModel RTKBaseStation entries.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using sm = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
	public interface IRTKBaseStationMapper
	{
		List<sm.RTKBaseStation> Map(List<RTKBaseStation> rtkBaseStations);
	}
}
