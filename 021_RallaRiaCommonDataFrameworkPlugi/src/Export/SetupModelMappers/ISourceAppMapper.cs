/*
 * Declares how object-model DisplayInformation is turned into a CardModel.SetupModel
 * SetupFileSourceApp value.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using sm = RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
	public interface ISourceAppMapper
	{
		sm.SetupFileSourceApp Map(DisplayInformation displayInformation);
	}
}
