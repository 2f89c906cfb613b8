/*
 * Declares how one EquipmentModel is built from four inputs: a ProtoSessionContext, an
 * IStreamFactory, a list of session ProductAllocation and a session Guid. IFrameMapper takes the
 * same four inputs but returns a list of frames.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using Models = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session;
using ProductAllocation = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session.ProductAllocation;
using System;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
	public interface IEquipmentModelMapper
	{
		EquipmentModel Map(Models.ProtoSessionContext sessionContext, IStreamFactory streamFactory, List<ProductAllocation> productAllocations, Guid sessionGuid);
	}
}
