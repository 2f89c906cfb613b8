/*
 * Declares how any sequence of session ProtoConnection values becomes a List of object-model Log
 * Connection entries.
 */
using System.Collections.Generic;
using oml = RallaRia.CommonDataFramework.ObjectModel.Log;
using ph = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
	public interface IConnectionMapper
	{
		List<oml::Connection> Map(IEnumerable<ph::ProtoConnection> connections);
	}
}
