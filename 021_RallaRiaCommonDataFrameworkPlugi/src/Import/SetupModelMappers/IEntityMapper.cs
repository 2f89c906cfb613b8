/*
 * Declares a generic contract that maps an Entity to any Setup.Entity subtype that has a
 * parameterless constructor.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using Setup = RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.SetupModelMappers
{
    public interface IEntityMapper
    {
        T Map<T>(Entity entity) where T : Setup.Entity, new();
    }
}
