/*
 * Declares how a sequence of session ProtoGPS, together with an IStreamFactory, becomes a List of
 * object-model Log GPS.
 */
using System.Collections.Generic;
using ph = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
	public interface IGpsMapper
	{
		List<ObjectModel.Log.GPS> Map(IEnumerable<ph.ProtoGPS> gps, IStreamFactory streamFactory);
	}
}
