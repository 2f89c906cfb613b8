/*
 * Declares how object-model Operator entries become CardModel.SetupModel Operator entries, with
 * the setup-model ISetupModel named gen4SetupModel passed in alongside the list.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
	public interface IOperatorMapper
	{
		List<Operator> Map(List<ObjectModel.Setup.Operator> comOperators, ISetupModel gen4SetupModel);
	}
}
