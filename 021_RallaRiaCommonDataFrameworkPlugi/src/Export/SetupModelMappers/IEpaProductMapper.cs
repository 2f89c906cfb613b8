/*
 * Maps an object-model EpaProduct to a caller-chosen EPAProduct subtype, either through Map or,
 * for the carrier case, through MapCarrier.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public interface IEpaProductMapper
    {
        T Map<T>(EpaProduct comProduct) where T : EPAProduct, new();
        T MapCarrier<T>(EpaProduct comProduct) where T : EPAProduct, new();
    }
}
