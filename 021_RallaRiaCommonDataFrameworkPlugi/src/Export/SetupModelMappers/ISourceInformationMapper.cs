/*
 * Declares how object-model DisplayInformation is turned into a CardModel.SetupModel
 * SourceInformation.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
	public interface ISourceInformationMapper
	{
		CardModel.SetupModel.SourceInformation Map(DisplayInformation displayInformation);
	}
}
