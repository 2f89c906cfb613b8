/*
 * Declares how a List of object-model Log Frame is built from a ProtoSessionContext, an
 * IStreamFactory, a list of session ProductAllocation and a session Guid.
 */
using System;
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using pspb = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
	public interface IFrameMapper
	{
		List<Frame> Map(pspb::ProtoSessionContext sessionContext, IStreamFactory streamFactory, List<pspb::ProductAllocation> productAllocations, Guid sessionGuid);
	}
}
