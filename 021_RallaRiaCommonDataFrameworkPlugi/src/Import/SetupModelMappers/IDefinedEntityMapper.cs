/*
 * Declares a generic contract that maps a DefinedEntity to any Setup.DefinedEntity subtype that
 * has a parameterless constructor.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using Setup = RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public interface IDefinedEntityMapper
    {
        T Map<T>(DefinedEntity gen4DefinedEntity) where T : Setup.DefinedEntity, new();
    }
}
