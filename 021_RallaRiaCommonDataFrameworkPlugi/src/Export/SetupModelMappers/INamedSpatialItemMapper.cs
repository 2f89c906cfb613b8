/*
 * Builds a caller-chosen NamedSpatialItem subtype from either an object-model SpatialItem or an
 * object-model UniqueEntity; aliases pin both to the object model.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;
using SpatialItem = RallaRia.CommonDataFramework.ObjectModel.Setup.SpatialItem;
using UniqueEntity = RallaRia.CommonDataFramework.ObjectModel.Setup.UniqueEntity;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public interface INamedSpatialItemMapper
    {
        T Map<T>(SpatialItem comSpatialItem) where T : NamedSpatialItem, new();
        /// <summary>
        /// Overload resolution uses the argument's declared type to choose between these two.
        /// </summary>
        T Map<T>(UniqueEntity comUniqueEntity) where T : NamedSpatialItem, new();
    }
}
