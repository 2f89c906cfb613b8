/*
 * Declares how a list of object-model VarietyLocator entries, together with a path string named
 * geb4Path, becomes a List of CardModel.SetupModel VarietyLocator.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using sm = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
	public interface IVarietyLocatorMapper
	{
		List<sm.VarietyLocator> Map(List<VarietyLocator> comVarietyLocators, string geb4Path);
	}
}
