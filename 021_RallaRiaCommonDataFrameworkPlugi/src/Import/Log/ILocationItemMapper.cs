/*
 * Declares how one GPS plus a sequence of ProtoTimeSpaceChunk values yields a sequence of
 * object-model Log LocationItem.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.timespacechunks;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
	public interface ILocationItemMapper
	{
		IEnumerable<LocationItem> Map(GPS gps, IEnumerable<ProtoTimeSpaceChunk> timeSpaceChunks);
	}
}
