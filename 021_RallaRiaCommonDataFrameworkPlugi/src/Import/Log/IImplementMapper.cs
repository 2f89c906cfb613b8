/*
 * Declares how a ProtoSessionContext and a session Guid produce a List of object-model Setup
 * Implement. IMachineMapper takes the same inputs and returns a single Machine instead.
 */
using System;
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
	public interface IImplementMapper
	{
		List<Implement> Map(ProtoSessionContext sessionContext, Guid sessionGuid);
	}
}
