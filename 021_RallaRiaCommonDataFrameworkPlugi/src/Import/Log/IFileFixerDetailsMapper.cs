/*
 * Declares the conversion of a List of session FileFixerContext, aliased as ProtoFileFixerContext,
 * into a List of object-model Log FileFixerContext.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using ProtoFileFixerContext = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session.FileFixerContext;
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
	public interface IFileFixerDetailsMapper
	{
		List<ObjectModel.Log.FileFixerContext> Map(List<ProtoFileFixerContext> protoSessionFileFixerContexts);
	}

}
