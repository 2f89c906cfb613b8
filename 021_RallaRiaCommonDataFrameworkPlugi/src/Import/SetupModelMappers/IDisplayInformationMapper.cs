/*
 * Declares a contract that builds Setup DisplayInformation from a SourceAppVersionInfoType.
 */
using Setup = RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public interface IDisplayInformationMapper
    {
        Setup.DisplayInformation Map(SourceAppVersionInfoType sourceAppVersionInfoType);
    }
}
