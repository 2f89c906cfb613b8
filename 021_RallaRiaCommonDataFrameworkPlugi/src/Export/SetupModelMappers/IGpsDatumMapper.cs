/*
 * Converts a single object-model GPSDatum into the card-model GPSDatum type of the same name.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public interface IGpsDatumMapper
    {
        GPSDatum Map(ObjectModel.Setup.GPSDatum comGpsDatum);
    }
}
