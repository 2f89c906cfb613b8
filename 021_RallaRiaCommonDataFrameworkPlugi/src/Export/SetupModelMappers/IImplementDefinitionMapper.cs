/*
 * Converts one object-model ImplementDefinition into the card-model ImplementDefinition, with no
 * setup model or path needed.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public interface IImplementDefinitionMapper
    {
        ImplementDefinition Map(ObjectModel.Setup.ImplementDefinition implementDefinition);
    }
}
