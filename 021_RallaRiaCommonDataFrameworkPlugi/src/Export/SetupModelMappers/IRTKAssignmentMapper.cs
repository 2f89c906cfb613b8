/*
 * Declares a list conversion of object-model RTKAssignment entries into a List of
 * CardModel.SetupModel RTKAssignment entries.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using sm = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
	public interface IRTKAssignmentMapper
	{
		List<sm.RTKAssignment> Map(List<RTKAssignment> rtkAssignments);
	}
}
