/*
 * Declares a generic contract mapping a masterdata NamedEntity to any Setup.UniqueEntity subtype,
 * whose new() constraint lets the implementation create T itself.
 */
using Setup = RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.Models.Protobuf.masterdata;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Import.Log
{
    public interface IUniqueEntityMapper
    {
        T Map<T>(NamedEntity entity) where T : Setup.UniqueEntity, new();
    }
}
