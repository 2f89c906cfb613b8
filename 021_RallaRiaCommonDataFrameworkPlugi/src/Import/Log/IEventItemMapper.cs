/*
 * Declares how a sequence of ProtoTimeSpaceChunk values, together with a session
 * ProtoSessionContext, yields a sequence of object-model Log EventItem. The alias
 * ProtobufSessionCOntext names that session context type.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.timespacechunks;
using ProtobufSessionCOntext = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session.ProtoSessionContext;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
	public interface IEventItemMapper
	{
		IEnumerable<EventItem> Map(IEnumerable<ProtoTimeSpaceChunk> timeSpaceChunks, ProtobufSessionCOntext sessionContext);
	}	
}
