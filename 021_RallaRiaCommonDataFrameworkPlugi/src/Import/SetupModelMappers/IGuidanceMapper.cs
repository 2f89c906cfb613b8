/*
 * Declares the contract that builds a single Setup Guidance from a SetupModel, the
 * Setup.SetupModel and a setup path.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using Setup = RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public interface IGuidanceMapper
    {
        Setup.Guidance Map(SetupModel gen4SetupModel, Setup.SetupModel comSetupModel, string setupPath);
    }
}
