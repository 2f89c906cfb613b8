/*
 * Declares a void operation applied to one object-model Log WorkingFunction.
 */
using RallaRia.CommonDataFramework.ObjectModel.Log;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
	public interface IFlowToMassRepresentationDirector
	{
		void Map(WorkingFunction workingFunction);
	}
}
