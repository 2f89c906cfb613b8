/*
 * Declares a list conversion of object-model WorkAssignment entries into a List of
 * CardModel.SetupModel WorkAssignment entries.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using sm = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
	public interface IWorkAssignmentMapper
	{
		List<sm.WorkAssignment> Map(List<WorkAssignment> comWorkAssignments);
	}
}
