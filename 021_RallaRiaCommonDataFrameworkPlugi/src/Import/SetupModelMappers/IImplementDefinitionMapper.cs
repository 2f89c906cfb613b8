/*
 * Declares a contract that maps an ImplementDefinition to a Setup ImplementDefinition, using an
 * ISetupModel as context.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using Setup = RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public interface IImplementDefinitionMapper
    {
        Setup.ImplementDefinition Map(ImplementDefinition gen4ImplementDefinition, Setup.ISetupModel comSetupModel);
    }
}
