/*
 * Declares how a sequence of session ProtoConsolidatedWorkingState values becomes a List of
 * object-model ConsolidatedWorkingState, with an IStreamFactory supplied alongside the sequence.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using ph = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.session;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
	public interface IConsolidatedWorkingStateMapper
	{
		List<ConsolidatedWorkingState> Map(IEnumerable<ph::ProtoConsolidatedWorkingState> workingStates, IStreamFactory streamFactory);
	}
}
