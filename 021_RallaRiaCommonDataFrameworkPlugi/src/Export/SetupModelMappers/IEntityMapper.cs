/*
 * Generic mapping from one object-model Entity to a caller-chosen card-model Entity subtype that
 * has a parameterless constructor.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public interface IEntityMapper
    {
        T Map<T>(ObjectModel.Setup.Entity entity) where T : Entity, new();
    }
}
