/*
 * Generic mapping from one object-model DefinedEntity to any card-model DefinedEntity subtype the
 * caller names, provided it has a parameterless constructor.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public interface IDefinedEntityMapper
    {
        T Map<T>(ObjectModel.Setup.DefinedEntity comDefinedEntity) where T : DefinedEntity, new();
    }
}
