/*
 * Declares the top-level export conversion: an object-model setup, under the alias comSetup,
 * together with a card path string produces a CardModel.SetupModel SetupFile.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using sm = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using comSetup = RallaRia.CommonDataFramework.ObjectModel.Setup.ISetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
	public interface ISetupModelMapper
	{
		sm.SetupFile Map(comSetup setupModel, string cardPath);
	}
}
