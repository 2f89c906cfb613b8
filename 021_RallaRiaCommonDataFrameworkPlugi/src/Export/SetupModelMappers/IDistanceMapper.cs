/*
 * Converts one object-model Distance into the card-model Distance type, one value at a time.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.CardModel.SetupModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.ProtobufMappers.Export.SetupModelMappers
{
    public interface IDistanceMapper
    {
        Distance Map(ObjectModel.Setup.Distance comDistance);
    }
}
