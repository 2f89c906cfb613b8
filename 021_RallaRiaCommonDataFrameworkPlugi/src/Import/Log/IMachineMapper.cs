/*
 * Declares how a ProtoSessionContext and a session Guid produce one object-model Setup Machine.
 */
using System;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using pspb = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
	public interface IMachineMapper
	{
		Machine Map(pspb::ProtoSessionContext sessionContext, Guid sessionGuid);
	}
}
